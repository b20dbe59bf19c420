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
    [Table("LogPubT")]
    [Index(nameof(LogPubK), Name = "IX_LogPubT_LogPubK")]
    [PrimaryKey(nameof(LogPubK), nameof(LogPubRunK))]
    public class LogPubT
    {
        /// <summary>
        /// Two [Key] attributes form a composite key, which EF Core cannot configure from
        /// attributes alone, so the key order comes from the model builder. IX_LogPubT_LogPubK
        /// indexes LogPubK on its own: the database generates it.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int LogPubK { get; set; }
        [Key]
        public int LogPubRunK { get; set; }
        /// <summary>
        /// A byte, so levels are limited to 0 through 255.
        /// </summary>
        public byte LogPubLevel { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime TimeStamp { get; set; }
        [Required]
        [Unicode(false)]
        public string Text { get; set; }

        [ForeignKey(nameof(LogPubRunK))]
        [InverseProperty("LogPubTs")]
        public virtual LogPubRunT LogPubRunKNavigation { get; set; }
    }
}
