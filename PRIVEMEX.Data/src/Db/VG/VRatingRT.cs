/*
 * Stores one candidate's score from one organization's scorecard, linking PersT, VRatingOrgT and
 * VRatingScorecardT, with VRatingK as a surrogate key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// Unique on candidate, organization and scorecard, so a candidate gets at most one rating per
/// scorecard. The other indexes serve lookups by organization and by scorecard.
/// </summary>
[Table("VRatingRT")]
[Index("CanK", "VRatingOrgK", "VRatingScorecardK", Name = "IX_VRatingRT", IsUnique = true)]
[Index("VRatingOrgK", "VRatingScorecardK", Name = "IX_VRatingRT_OrgScoreCard")]
[Index("VRatingScorecardK", Name = "IX_VRatingRT_RatingScorecardK")]
[Index("VRatingOrgK", Name = "IX_VRatingRT_VRatingOrgK")]
public class VRatingRT
{
    public int CanK { get; set; }

    public int VRatingOrgK { get; set; }

    public int VRatingScorecardK { get; set; }

    /// <summary>
    /// A byte, so values run from 0 to 255. It is nullable, unlike the required display text in
    /// ScoreShow.
    /// </summary>
    public byte? ScorePct { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string ScoreShow { get; set; }

    public byte? ScoreCumPct { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string ScoreCumShow { get; set; }

    public byte? ScoreMainPct { get; set; }

    public byte? ScoreCsrvPct { get; set; }

    public byte? ScoreCsrvCumPct { get; set; }

    /// <summary>
    /// Surrogate key, declared after the data fields. The unique index above serves as the natural
    /// key.
    /// </summary>
    [Key]
    public int VRatingK { get; set; }

    [ForeignKey("CanK")]
    [InverseProperty("VRatingRTs")]
    public virtual PersT CanKNavigation { get; set; }

    [ForeignKey("VRatingOrgK")]
    [InverseProperty("VRatingRTs")]
    public virtual VRatingOrgT VRatingOrgKNavigation { get; set; }

    [ForeignKey("VRatingScorecardK")]
    [InverseProperty("VRatingRTs")]
    public virtual VRatingScorecardT VRatingScorecardKNavigation { get; set; }
}
