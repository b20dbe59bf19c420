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
    [Table("GradeCanN")]
    [Index(nameof(GradeK), Name = "IX_GradeCanN", IsUnique = true)]
    public class GradeCanN
    {
        public GradeCanN()
        {
            GradeCanLs = new HashSet<GradeCanL>();
            PartnerGrOverTs = new HashSet<PartnerGrOverT>();
            PersTs = new HashSet<PersT>();
            ScoreCanTs = new HashSet<ScoreCanT>();
        }

        /// <summary>
        /// Grades are identified by GradeK, and IX_GradeCanN also enforces its uniqueness.
        /// </summary>
        [Key]
        public int GradeK { get; set; }
        /// <summary>
        /// A grade label of at most five characters, such as "A+".
        /// </summary>
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string Text { get; set; }
        /// <summary>
        /// This is a custom integer value that corresponds to the score of a race that receives this grade.
        /// Originally this was a float expressing a percentage, see below, but this was changed to an int to improve sorting.
        /// Roughly speaking, a score of 1000 is best (A+) and a score of 0 is worst (F-).
        /// 
        /// A long time ago, this used to be float expressing a percentage, i.e. the percentage
        ///  of all grades/scores, etc., that were below this grade/score, i.e. the percentile
        ///  rank of this grade.  E.G. In a set of 40 grades in which 6 of them were below this
        ///  grade, the Score value was set to 15%.  Later the Score value was used in a way
        ///  that required it to be non-zero, so it was renormalized and reditributed to the
        ///  range of 1% to 98%??.  This percentile rank may be a number of other things now too.
        ///  As of 9/2020 we don't know what it is, one way or another.  Maybe it's related to
        ///  this older meaning, or maybe it's the weight value of some endorsers.
        /// </summary>
        public int? Score { get; set; }
        /// <summary>
        /// A nullable byte, so rows without an order must be handled when sorting; values run from
        /// 0 to 255.
        /// </summary>
        public byte? SortOrder { get; set; }

        [InverseProperty(nameof(GradeCanL.GradeKNavigation))]
        public virtual ICollection<GradeCanL> GradeCanLs { get; set; }
        [InverseProperty(nameof(PartnerGrOverT.GradeKNavigation))]
        public virtual ICollection<PartnerGrOverT> PartnerGrOverTs { get; set; }
        /// <summary>
        /// PersT links here through GradeFinalKNavigation, so this lists people whose final grade
        /// is this one.
        /// </summary>
        [InverseProperty(nameof(PersT.GradeFinalKNavigation))]
        public virtual ICollection<PersT> PersTs { get; set; }
        /// <summary>
        /// Collections start empty so callers can add without null checks.
        /// </summary>
        [InverseProperty(nameof(ScoreCanT.GradeKNavigation))]
        public virtual ICollection<ScoreCanT> ScoreCanTs { get; set; }
    }
}
