/*
 * Describes a row tied to one CanF through ElecK, RaceK, PrimaryPartyK and CanK. Per-culture
 * question and answer text is held in CanQuestL rows, and image notes in CanQuestNoteF rows. The
 * three indexes cover growing prefixes of that four-part key and none is unique, so one CanF may
 * own many rows.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("CanQuestF")]
    [Index(nameof(ElecK), nameof(RaceK), Name = "IX_CanQuestF_ElecK_ RaceK")]
    [Index(nameof(ElecK), nameof(RaceK), nameof(PrimaryPartyK), Name = "IX_CanQuestF_ElecK_ RaceK_ PrimaryPartyK")]
    [Index(nameof(ElecK), nameof(RaceK), nameof(PrimaryPartyK), nameof(CanK), Name = "IX_CanQuestF_ElecK_ RaceK_ PrimaryPartyK_ CanK")]
    public partial class CanQuestF
    {
        /// <summary>
        /// Both child collections start empty, so CanQuestL and CanQuestNoteF rows can be attached
        /// to a new CanQuestF before saving.
        /// </summary>
        public CanQuestF()
        {
            CanQuestLs = new HashSet<CanQuestL>();
            CanQuestNoteFs = new HashSet<CanQuestNoteF>();
        }

        [Key]
        public int CanQuestK { get; set; }
        public int ElecK { get; set; }
        public int RaceK { get; set; }
        [Required]
        [StringLength(20)]
        [Unicode(false)]
        public string PrimaryPartyK { get; set; }
        public int CanK { get; set; }
        /// <summary>
        /// The Original values are plain ints with no navigation, so nothing in this model checks
        /// them against other tables.
        /// </summary>
        public int OriginalSurveyK { get; set; }
        public int OriginalQuesK { get; set; }
        public int OriginalCategoryK { get; set; }
        public int? AnswerIndex { get; set; }
        public int? AnswerTypeCount { get; set; }
        public bool? ScoreFirstHighest { get; set; }

        [ForeignKey("ElecK,RaceK,PrimaryPartyK,CanK")]
        [InverseProperty("CanQuestFs")]
        public virtual CanF CanF { get; set; }
        /// <summary>
        /// Pairs with CanQuestL.CanQuesKNavigation. This string must match that property name
        /// exactly, because the compiler does not check it.
        /// </summary>
        [InverseProperty("CanQuesKNavigation")]
        public virtual ICollection<CanQuestL> CanQuestLs { get; set; }
        [InverseProperty("CanQuestKNavigation")]
        public virtual ICollection<CanQuestNoteF> CanQuestNoteFs { get; set; }
    }
}
