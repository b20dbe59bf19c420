using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// This file may be replaced with future builds.  To change it, either
    /// run EF Core reverse engineering manually or run powershell script VGData\res\RebuildVGData.ps1.
    /// </summary>
    [Table("LogInvestT")]
    public class LogInvestT
    {
        /// <summary>
        /// Both person keys point to PersT, so each InverseProperty names a distinct PersT
        /// collection to keep the two roles apart.
        /// </summary>
        [Key]
        public int LogInvestK { get; set; }
        /// <summary>
        /// Stored as datetime, which rounds sub-second values.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime EntryTime { get; set; }
        public int SignedInK { get; set; }
        public int WorkingOnK { get; set; }
        /// <summary>
        /// Required and capped at 500 characters; longer values fail on save.
        /// </summary>
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Visited { get; set; }

        [ForeignKey(nameof(SignedInK))]
        [InverseProperty(nameof(PersT.LogInvestTSignedInKNavigations))]
        public virtual PersT SignedInKNavigation { get; set; }
        [ForeignKey(nameof(WorkingOnK))]
        [InverseProperty(nameof(PersT.LogInvestTWorkingOnKNavigations))]
        public virtual PersT WorkingOnKNavigation { get; set; }
    }
}
