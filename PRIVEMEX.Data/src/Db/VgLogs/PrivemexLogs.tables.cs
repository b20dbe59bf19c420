/*
 * Maps LogErrorT, one error record with its time, site, version, client IP, browser, session key,
 * state, user keys and message text, linked to one SiteN and one ExcepT.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("LogErrorT")]
    [Index(nameof(Time), Name = "LogErrorT_Time")]
    public partial class LogErrorT
    {
        /// <summary>
        /// The non-unique index on Time backs range queries over error times.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime Time { get; set; }
        [Key]
        public int LogK { get; set; }
        /// <summary>
        /// Every string column here is required, so missing context must be stored as empty text
        /// rather than null.
        /// </summary>
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string SiteK { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string Version { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string IpAddr { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Browser { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string SesKey { get; set; }
        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }
        public int SignedInK { get; set; }
        public int WorkingOnK { get; set; }
        /// <summary>
        /// No length is declared, so the message text has no size limit in the model.
        /// </summary>
        [Required]
        [Unicode(false)]
        public string Text { get; set; }
        public int ReviewedByK { get; set; }
        public int ExcepK { get; set; }

        /// <summary>
        /// ExcepK is a non-nullable int foreign key, so each error row must refer to an ExcepT.
        /// </summary>
        [ForeignKey(nameof(ExcepK))]
        [InverseProperty("LogErrorTs")]
        public virtual ExcepT ExcepKNavigation { get; set; }
        [ForeignKey(nameof(SiteK))]
        [InverseProperty("LogErrorTs")]
        public virtual SiteN SiteKNavigation { get; set; }
    }
}
