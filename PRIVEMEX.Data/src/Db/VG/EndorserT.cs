/*
 * Holds one endorser: name, title, description, links, contact notes and a log, plus status,
 * importance, weight and an optional partner. The unique index on Text means no two endorsers can
 * share the same name string. EndorserStatusK is indexed for lookups by status. The constructor
 * gives the three dependent collections empty sets, so rows can be added before anything is
 * loaded.
 */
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
    [Table("EndorserT")]
    [Index(nameof(EndorserStatusK), Name = "IX_Endorser_StatusK")]
    [Index(nameof(Text), Name = "Idx_EndorserT_UniqueText", IsUnique = true)]
    public class EndorserT
    {
        /// <summary>
        /// Starts the link collections as empty HashSets, so they are never null on a new instance.
        /// </summary>
        public EndorserT()
        {
            BallotMeasureEndorserRs = new HashSet<BallotMeasureEndorserR>();
            EndorserRs = new HashSet<EndorserR>();
            EndorserStateRs = new HashSet<EndorserStateR>();
        }

        [Key]
        public int EndorserK { get; set; }
        /// <summary>
        /// WeightK is a required key into VRatingWeightN. Any value stored here must exist there.
        /// </summary>
        public int WeightK { get; set; }
        /// <summary>
        /// Normally set to the endorser org name.
        /// </summary>
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Text { get; set; }
        /// <summary>
        /// Title, Url and UrlFacebook are Required, so a missing value must be stored as an empty
        /// string rather than null.
        /// </summary>
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Title { get; set; }
        [Required]
        [StringLength(5000)]
        [Unicode(false)]
        public string Description { get; set; }
        /// <summary>
        /// VgPartnerK is the only nullable key, so the partner link is optional. Leaving it null
        /// leaves VgPartnerKNavigation null.
        /// </summary>
        [StringLength(10)]
        [Unicode(false)]
        public string? VgPartnerK { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string Url { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string UrlFacebook { get; set; }
        /// <summary>
        /// ContactInfo and Notes allow up to 5000 non-Unicode characters. NotesContactLog has no
        /// length limit.
        /// </summary>
        [Required]
        [StringLength(5000)]
        [Unicode(false)]
        public string ContactInfo { get; set; }
        [Required]
        [StringLength(5000)]
        [Unicode(false)]
        public string Notes { get; set; }
        [Required]
        [Unicode(false)]
        public string NotesContactLog { get; set; }
        /// <summary>
        /// Both keys are bytes, which matches the byte keys of ImportanceN and EndorserStatusN.
        /// Each link is therefore limited to 0–255.
        /// </summary>
        public byte ImportanceK { get; set; }
        public byte EndorserStatusK { get; set; }

        [ForeignKey(nameof(EndorserStatusK))]
        [InverseProperty("EndorserTs")]
        public virtual EndorserStatusN EndorserStatusKNavigation { get; set; }
        [ForeignKey(nameof(ImportanceK))]
        [InverseProperty("EndorserTs")]
        public virtual ImportanceN ImportanceKNavigation { get; set; }
        [ForeignKey(nameof(VgPartnerK))]
        [InverseProperty("EndorserT")]
        public virtual PartnerT? VgPartnerKNavigation { get; set; }
        [ForeignKey(nameof(WeightK))]
        [InverseProperty("EndorserTs")]
        public virtual VRatingWeightN WeightKNavigation { get; set; }
        /// <summary>
        /// Each collection pairs with EndorserKNavigation on its dependent type, so these hold the
        /// rows whose EndorserK equals this key.
        /// </summary>
        [InverseProperty(nameof(BallotMeasureEndorserR.EndorserKNavigation))]
        public virtual ICollection<BallotMeasureEndorserR> BallotMeasureEndorserRs { get; set; }
        [InverseProperty(nameof(EndorserR.EndorserKNavigation))]
        public virtual ICollection<EndorserR> EndorserRs { get; set; }
        [InverseProperty(nameof(EndorserStateR.EndorserKNavigation))]
        public virtual ICollection<EndorserStateR> EndorserStateRs { get; set; }
    }
}
