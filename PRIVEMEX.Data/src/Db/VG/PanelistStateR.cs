/*
 * EF Core entity linking a PersT, through PersK, to a StateNT, through the two-character
 * PanelStateK, keyed by its own PanelistStateK.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("PanelistStateR")]
    [Index(nameof(PersK), nameof(PanelistStateK), Name = "IX_PanelistStateR", IsUnique = true)]
    public class PanelistStateR
    {
        public int PersK { get; set; }
        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string PanelStateK { get; set; }
        [Key]
        public int PanelistStateK { get; set; }

        /// <summary>
        /// The navigation to StateNT uses PanelStateK rather than a property named StateK, so the
        /// ForeignKey attribute is what binds it.
        /// </summary>
        [ForeignKey(nameof(PanelStateK))]
        [InverseProperty(nameof(StateNT.PanelistStateRs))]
        public virtual StateNT PanelStateKNavigation { get; set; }
        [ForeignKey(nameof(PersK))]
        [InverseProperty(nameof(PersT.PanelistStateRs))]
        public virtual PersT PersKNavigation { get; set; }
    }
}
