/*
 * Entity for one cached census lookup. Address, benchmark and vintage are all marked [Key], and
 * the row stores the raw JSON response, the matched address, an optional state and the time it was
 * cached.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgCache
{
    public class CacheCensusModel
    {
        [Key]
        [StringLength(200)]
        public string SingleLineAddress { get; set; }

        [Key]
        [StringLength(50)]
        public string Benchmark { get; set; }

        [Key]
        [StringLength(50)]
        public string Vintage { get; set; }

        [Required]
        public string JsonResult { get; set; }

        /// <summary>
        /// StateK has no [Required], so a row may lack a state.
        /// </summary>
        [StringLength(2)]
        public string StateK { get; set; }

        [Required]
        [StringLength(200)]
        public string MatchedSingleLineAddress { get; set; }

        public DateTime CacheDateTime { get; set; }
    }
}
