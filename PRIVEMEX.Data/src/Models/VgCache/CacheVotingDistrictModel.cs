/*
 * Entity caching a voting district value and optional name. Address, time period and office type
 * are all marked [Key], and each row has a required two-letter state and a cache time.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgCache
{
    public class CacheVotingDistrictModel
    {
        [Key]
        [StringLength(200)]
        public string SingleLineAddress { get; set; }

        [Key]
        [StringLength(50)]
        public string TimePeriod { get; set; }

        [Key]
        public int OfficeTypeK { get; set; }

        [Required]
        [StringLength(2)]
        public string StateK { get; set; }

        [Required]
        [StringLength(100)]
        public string Value { get; set; }

        [StringLength(200)]
        public string Name { get; set; }

        public DateTime CacheDateTime { get; set; }
    }
}
