/*
 * Maps cached district lookups made by street address. A row is identified by the API call type,
 * the input state, city, address, zip, single-line address and district type. It also stores the
 * JSON reply and the address fields as matched. A second index over the call type and the matched
 * state, city, address and zip lets rows be found by the matched form of an address rather than
 * the input form.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgCache
{
    [Table("CacheCiceroT")]
    [Microsoft.EntityFrameworkCore.Index(nameof(CacheApiCallTypeK), nameof(MatchedState), nameof(MatchedCity), nameof(MatchedAddress), nameof(MatchedZip), Name = "IX_CacheCiceroT_Matched")]
    public class CacheCiceroT
    {
        [Key]
        public byte CacheApiCallTypeK { get; set; }

        /// <summary>
        /// The input state is capped at 2 characters while MatchedState allows 150, so matched
        /// fields can hold longer text than their input counterparts.
        /// </summary>
        [Key]
        [StringLength(2)]
        [Unicode(false)]
        public string State { get; set; }

        [Key]
        [StringLength(100)]
        [Unicode(false)]
        public string City { get; set; }

        [Key]
        [StringLength(100)]
        [Unicode(false)]
        public string Address { get; set; }

        [Key]
        [StringLength(10)]
        [Unicode(false)]
        public string Zip { get; set; }

        [Key]
        [StringLength(150)]
        [Unicode(false)]
        public string SingleLineAddress { get; set; }

        [Key]
        [StringLength(100)]
        [Unicode(false)]
        public string DistrictType { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CacheDateTime { get; set; }

        [Required]
        [Unicode(false)]
        public string JsonResult { get; set; }

        [Required]
        [StringLength(150)]
        [Unicode(false)]
        public string MatchedAddress { get; set; }

        [Required]
        [StringLength(150)]
        [Unicode(false)]
        public string MatchedCity { get; set; }

        [Required]
        [StringLength(150)]
        [Unicode(false)]
        public string MatchedState { get; set; }

        [Required]
        [StringLength(150)]
        [Unicode(false)]
        public string MatchedZip { get; set; }

        [Required]
        [StringLength(150)]
        [Unicode(false)]
        public string MatchedSingleLineAddress { get; set; }
    }
}
