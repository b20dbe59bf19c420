/*
 * Maps one row per email address, holding a response code, a suggestion string, the email's host
 * and the day of the last update.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache
{
    [Table("NeverBounceT")]
    public class NeverBounceT
    {
        [Key]
        [StringLength(500)]
        [Unicode(false)]
        public string Email { get; set; } = null!;
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string ResponseCode { get; set; } = null!;
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string Sugg { get; set; } = null!;
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string EmailHost { get; set; } = null!;
        /// <summary>
        /// The date column type drops the time of day, so only the calendar day of the last update
        /// is kept.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime LastUpdate { get; set; }
    }
}
