/*
 * Entity caching one NeverBounce result per email address: a required response code, Sugg text and
 * email host, plus the date of the last update.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VgCache
{
    public class NeverBounceModel
    {
        [Key]
        [StringLength(500)]
        public string Email { get; set; }

        [Required]
        [StringLength(50)]
        public string ResponseCode { get; set; }

        [Required]
        [StringLength(1000)]
        public string Sugg { get; set; }

        [Required]
        [StringLength(500)]
        public string EmailHost { get; set; }

        /// <summary>
        /// The date column type keeps only the day part of LastUpdate.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime LastUpdate { get; set; }
    }
}
