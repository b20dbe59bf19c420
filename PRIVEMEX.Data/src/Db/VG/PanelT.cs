/*
 * EF Core entity for PanelT rows, keyed by PanelK and tied to an ElecT and to a StateNT through a
 * two-character StateK string. It carries required Text and Notes and holds collections of the
 * PanelMemRT and RaceT rows that refer back to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("PanelT")]
    public class PanelT
    {
        /// <summary>
        /// Both collections start empty so rows can be added to a new PanelT before anything is
        /// loaded.
        /// </summary>
        public PanelT()
        {
            PanelMemRTs = new HashSet<PanelMemRT>();
            RaceTs = new HashSet<RaceT>();
        }

        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }
        public int ElecK { get; set; }
        [Key]
        public int PanelK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string Notes { get; set; }

        [ForeignKey(nameof(ElecK))]
        [InverseProperty(nameof(ElecT.PanelTs))]
        public virtual ElecT ElecKNavigation { get; set; }
        /// <summary>
        /// StateK is a string foreign key of at most two non-Unicode characters, matched against
        /// the StateNT key.
        /// </summary>
        [ForeignKey(nameof(StateK))]
        [InverseProperty(nameof(StateNT.PanelTs))]
        public virtual StateNT StateKNavigation { get; set; }
        [InverseProperty(nameof(PanelMemRT.PanelKNavigation))]
        public virtual ICollection<PanelMemRT> PanelMemRTs { get; set; }
        [InverseProperty(nameof(RaceT.PanelKNavigation))]
        public virtual ICollection<RaceT> RaceTs { get; set; }
    }
}
