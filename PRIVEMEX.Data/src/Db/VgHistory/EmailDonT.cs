/*
 * Maps EmailDonT, a record of one sent email with its addresses, subject, body, send time and a
 * HistoryK value; no navigation properties are declared.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("EmailDonT")]
    public partial class EmailDonT
    {
        [Key]
        public int EmailDonK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string FromAddr { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string ToAddr { get; set; }
        /// <summary>
        /// CCAddr is required like the other addresses, so a mail without a CC must store an empty
        /// string, not null.
        /// </summary>
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string CCAddr { get; set; }
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string Subject { get; set; }
        [Required]
        [Unicode(false)]
        public string Body { get; set; }
        /// <summary>
        /// SQL Server datetime only covers the years 1753 to 9999, so an unset DateTime, which
        /// falls in year 1, cannot be saved here.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime DateSent { get; set; }
        public int HistoryK { get; set; }
    }
}
