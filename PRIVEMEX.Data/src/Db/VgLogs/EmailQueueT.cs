/*
 * A flat queue entry for one email, with all recipients packed into three address strings instead
 * of recipient rows. It has no relationships to other tables. Sending is meant to wait until
 * SendNotEarlierThan.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("EmailQueueT")]
    public class EmailQueueT
    {
        [Key]
        public int EmailK { get; set; }
        [Required]
        [StringLength(250)]
        [Unicode(false)]
        public string FromAddr { get; set; }
        /// <summary>
        /// Each address list is one string capped at 4000 characters, so a long recipient list must
        /// fit within that limit.
        /// </summary>
        [Required]
        [StringLength(4000)]
        [Unicode(false)]
        public string ToAddr { get; set; }
        /// <summary>
        /// CopyAddr and BlindCopyAddr are Required, so the columns are non-nullable and need a
        /// value even when there are no such recipients.
        /// </summary>
        [Required]
        [StringLength(4000)]
        [Unicode(false)]
        public string CopyAddr { get; set; }
        [Required]
        [StringLength(4000)]
        [Unicode(false)]
        public string BlindCopyAddr { get; set; }
        [Required]
        [StringLength(250)]
        [Unicode(false)]
        public string Subject { get; set; }
        [Required]
        [Unicode(false)]
        public string Body { get; set; }
        public DateTime SendNotEarlierThan { get; set; }
    }
}
