/*
 * An ElecF row is keyed by ElecK and is the parent of its BallotMeasureF, ElecL and RaceF rows.
 * ElecAlert, ElecNote and ElecPresidentialNote appear both here and, per culture, on ElecL, which
 * links back through ElecK. The inverse navigations are named with nameof, so renaming the
 * property on the other class breaks the build instead of silently breaking the mapping.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("ElecF")]
    public partial class ElecF
    {
        /// <summary>
        /// All three child sets start empty, so rows can be attached to a new ElecF before saving.
        /// </summary>
        public ElecF()
        {
            BallotMeasureFs = new HashSet<BallotMeasureF>();
            ElecLs = new HashSet<ElecL>();
            RaceFs = new HashSet<RaceF>();
        }

        [Key]
        public int ElecK { get; set; }
        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }
        /// <summary>
        /// The date column type keeps only the calendar day, so any time of day on the value is not
        /// stored.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime ElecDay { get; set; }
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string Text { get; set; }
        public bool ShowPres { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? PubDate { get; set; }
        public bool IsPrimary { get; set; }
        /// <summary>
        /// Unlike the other Is flags, this one is nullable, so it can be left unset.
        /// </summary>
        public bool? IsWithinParty { get; set; }
        public bool IsRunoff { get; set; }
        public bool IsSpecial { get; set; }
        [Required]
        [StringLength(250)]
        [Unicode(false)]
        public string PartyK { get; set; }
        public int? LogRunPubK { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? DisplayUntilDate { get; set; }
        public int? ElecPublishTypeK { get; set; }
        public bool? PreviewInProgress { get; set; }
        [Unicode(false)]
        public string ArgsJson { get; set; }
        [Unicode(false)]
        public string ElecAlert { get; set; }
        [Unicode(false)]
        public string ElecNote { get; set; }
        [Unicode(false)]
        public string ElecPresidentialNote { get; set; }

        [InverseProperty(nameof(BallotMeasureF.ElecKNavigation))]
        public virtual ICollection<BallotMeasureF> BallotMeasureFs { get; set; }
        [InverseProperty(nameof(ElecL.ElecKNavigation))]
        public virtual ICollection<ElecL> ElecLs { get; set; }
        [InverseProperty(nameof(RaceF.ElecKNavigation))]
        public virtual ICollection<RaceF> RaceFs { get; set; }
    }
}
