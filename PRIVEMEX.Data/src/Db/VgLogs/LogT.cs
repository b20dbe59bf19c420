/*
 * Maps LogT, one log entry with a time, a site, signed-in and working-on keys, an event key and
 * detail text; each entry belongs to one SiteN.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("LogT")]
    [Index(nameof(EntryTime), Name = "IX_LogT_EntryTime")]
    [Index(nameof(WorkingOnK), Name = "IX_LogT_WorkingOnK")]
    public partial class LogT
    {
        public int WorkingOnK { get; set; }
        /// <summary>
        /// EntryTime and WorkingOnK each have a non-unique index, so many entries may share a time
        /// or a WorkingOnK.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime EntryTime { get; set; }
        [Key]
        public int LogK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string SiteK { get; set; }
        public int SignedInK { get; set; }
        public int EventK { get; set; }
        /// <summary>
        /// 8000 is the largest fixed varchar size on SQL Server, so longer detail text does not fit
        /// the column.
        /// </summary>
        [Required]
        [StringLength(8000)]
        [Unicode(false)]
        public string Details { get; set; }

        [ForeignKey(nameof(SiteK))]
        [InverseProperty("LogTs")]
        public virtual SiteN SiteKNavigation { get; set; }
    }
}
