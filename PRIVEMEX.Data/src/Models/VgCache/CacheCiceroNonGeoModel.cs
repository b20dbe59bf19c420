/*
 * Entity caching a JSON result by coordinates rather than by address text. Latitude, longitude,
 * call type and district type are all marked [Key].
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VgCache
{
    public class CacheCiceroNonGeoModel
    {
        /// <summary>
        /// decimal(18, 8) stores eight digits after the point, so coordinates are compared at that
        /// precision.
        /// </summary>
        [Key]
        [Column(TypeName = "decimal(18, 8)")]
        public decimal Latitude { get; set; }

        [Key]
        [Column(TypeName = "decimal(18, 8)")]
        public decimal Longitude { get; set; }

        [Key]
        public byte CacheApiCallTypeK { get; set; }

        [Key]
        [StringLength(100)]
        [Unicode(false)]
        public string DistrictType { get; set; }

        /// <summary>
        /// [Unicode(false)] maps these strings to non-Unicode column types.
        /// </summary>
        [Required]
        [Unicode(false)]
        public string JsonResult { get; set; }

        [Unicode(false)]
        public string SearchAddress { get; set; }

        /// <summary>
        /// The datetime column type is used here rather than the provider's default.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime CacheDateTime { get; set; }
    }
}
