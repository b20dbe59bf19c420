using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// This file may be replaced with future builds.  To change it, either
    /// run EF Core reverse engineering manually or run powershell script VGData\res\RebuildVGData.ps1.
    /// </summary>
    [Table("LogPubRunT")]
    [Index(nameof(StopTime), Name = "IX_LogPubRunT_StopTime")]
    public class LogPubRunT
    {
        /// <summary>
        /// Collections start empty so entries can be added to a new run before saving.
        /// </summary>
        public LogPubRunT()
        {
            LogPubTs = new HashSet<LogPubT>();
        }

        [Key]
        public int LogPubRunK { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime StartTime { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string LogType { get; set; }
        /// <summary>
        /// A null StopTime means the run has not finished; IX_LogPubRunT_StopTime indexes it for
        /// queries by stop time.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? StopTime { get; set; }
        [StringLength(1000)]
        [Unicode(false)]
        public string? Title { get; set; }

        [InverseProperty(nameof(LogPubT.LogPubRunKNavigation))]
        public virtual ICollection<LogPubT> LogPubTs { get; set; }
    }
}
