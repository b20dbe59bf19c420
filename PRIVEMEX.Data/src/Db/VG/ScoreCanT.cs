/*
 * Maps a ScoreCanT row holding the Average and optional grade that one PanelistK row gives one
 * CanK row, where both ends are PersT rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("ScoreCanT")]
    [Index(nameof(CanK), nameof(PanelistK), Name = "IX_ScoreCanT", IsUnique = true)]
    [Index(nameof(PanelistK), Name = "IX_ScoreCanT_PanelistK")]
    public partial class ScoreCanT
    {
        /// <summary>
        /// The unique index on CanK and PanelistK allows one row per pair. Because that index leads
        /// with CanK, the separate PanelistK index serves lookups by PanelistK alone.
        /// </summary>
        public int CanK { get; set; }
        public int PanelistK { get; set; }
        /// <summary>
        /// A nullable byte: 0 to 255, or no value.
        /// </summary>
        public byte? Average { get; set; }
        public int? GradeK { get; set; }
        [Key]
        public int ScoreCanK { get; set; }

        [ForeignKey(nameof(CanK))]
        [InverseProperty(nameof(PersT.ScoreCanTCanKNavigations))]
        public virtual PersT CanKNavigation { get; set; }
        [ForeignKey(nameof(GradeK))]
        [InverseProperty("ScoreCanTs")]
        public virtual GradeCanN GradeKNavigation { get; set; }
        [ForeignKey(nameof(PanelistK))]
        [InverseProperty(nameof(PersT.ScoreCanTPanelistKNavigations))]
        public virtual PersT PanelistKNavigation { get; set; }
    }
}
