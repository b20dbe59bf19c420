/*
 * Entity caching one Cicero JSON result. Seven properties, from CacheApiCallTypeK through
 * DistrictType, are all marked [Key] as parts of the row's identity. The required Matched fields
 * and CacheDateTime record what came back and when.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgCache
{
    public class CacheCiceroModel
    {
        [Key]
        public byte CacheApiCallTypeK { get; set; }

        [Key]
        [StringLength(2)]
        public string State { get; set; }

        [Key]
        [StringLength(100)]
        public string City { get; set; }

        [Key]
        [StringLength(100)]
        public string Address { get; set; }

        [Key]
        [StringLength(10)]
        public string Zip { get; set; }

        [Key]
        [StringLength(150)]
        public string SingleLineAddress { get; set; }

        [Key]
        [StringLength(100)]
        public string DistrictType { get; set; }

        public DateTime CacheDateTime { get; set; }

        [Required]
        public string JsonResult { get; set; }

        /// <summary>
        /// Each Matched field allows 150 characters, which is more than the 100 allowed for the key
        /// fields City and Address.
        /// </summary>
        [Required]
        [StringLength(150)]
        public string MatchedAddress { get; set; }

        [Required]
        [StringLength(150)]
        public string MatchedCity { get; set; }

        [Required]
        [StringLength(150)]
        public string MatchedState { get; set; }

        [Required]
        [StringLength(150)]
        public string MatchedZip { get; set; }

        [Required]
        [StringLength(150)]
        public string MatchedSingleLineAddress { get; set; }
    }
}
