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
    [Table("EndorserStateR")]
    [Index(nameof(EndorserK), nameof(StateK), Name = "IX_EndorserStateR", IsUnique = true)]
    public class EndorserStateR
    {
        /// <summary>
        /// The unique IX_EndorserStateR index allows one row per endorser and state pair; inserting
        /// a duplicate fails at the database.
        /// </summary>
        public int EndorserK { get; set; }
        /// <summary>
        /// A two-character varchar that must match a StateNT key.
        /// </summary>
        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }
        [Key]
        public int EndorserStateK { get; set; }

        [ForeignKey(nameof(EndorserK))]
        [InverseProperty("EndorserStateRs")]
        public virtual EndorserT EndorserKNavigation { get; set; }
        [ForeignKey(nameof(StateK))]
        [InverseProperty("EndorserStateRs")]
        public virtual StateNT StateKNavigation { get; set; }
    }
}
