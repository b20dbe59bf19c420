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
    [Table("EndorserR")]
    [Index(nameof(CanK), nameof(EndorserK), Name = "IX_EndorserR", IsUnique = true)]
    [Index(nameof(EndorserK), Name = "IX_EndorserR_EndorserK")]
    public class EndorserR
    {
        /// <summary>
        /// CanK links to a PersT row through CanKNavigation, not to a separate candidate table.
        /// </summary>
        public int CanK { get; set; }
        public int EndorserK { get; set; }
        /// <summary>
        /// A byte, so the endorsement value is limited to 0 through 255.
        /// </summary>
        public byte EndorseVal { get; set; }
        /// <summary>
        /// A surrogate key; the unique IX_EndorserR index is what stops the same endorser being
        /// linked to one candidate twice.
        /// </summary>
        [Key]
        public int CanEndorserK { get; set; }
        public bool NewFlag { get; set; }

        [ForeignKey(nameof(CanK))]
        [InverseProperty("EndorserRs")]
        public virtual PersT CanKNavigation { get; set; }
        [ForeignKey(nameof(EndorserK))]
        [InverseProperty("EndorserRs")]
        public virtual EndorserT EndorserKNavigation { get; set; }
    }
}
