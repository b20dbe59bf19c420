/*
 * Maps a rating organization, tied to a state, a rating type and a weight through foreign keys. It
 * lists its scorecards and the candidate ratings it issued. Text must be unique across all
 * organizations because of the index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("VRatingOrgT")]
[Index("Text", Name = "IX_VRatingOrgT_UniqueText", IsUnique = true)]
public class VRatingOrgT
{
    [Key]
    public int VRatingOrgK { get; set; }

    public byte VRatingTypeK { get; set; }

    public int WeightK { get; set; }

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Text { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string Abbrev { get; set; }

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string City { get; set; }

    /// <summary>
    /// Two-character code that serves as the foreign key to StateNT.
    /// </summary>
    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string StateK { get; set; }

    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string Description { get; set; }

    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string Notes { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string VotingRecUrl { get; set; }

    /// <summary>
    /// Stored as smalldatetime, which holds values to the minute, so seconds are rounded away on
    /// save.
    /// </summary>
    [Column(TypeName = "smalldatetime")]
    public DateTime LastChanged { get; set; }

    public int LastChangedByK { get; set; }

    /// <summary>
    /// Nullable, so a row can exist with no verifier recorded. LastChangedByK, by contrast, always
    /// holds a value.
    /// </summary>
    public int? VerifiedByK { get; set; }

    /// <summary>
    /// Required, with no length limit, unlike the bounded descriptive fields above.
    /// </summary>
    [Required]
    [Unicode(false)]
    public string ChangeLog { get; set; }

    [Required]
    public bool IsActive { get; set; }

    [ForeignKey("StateK")]
    [InverseProperty("VRatingOrgTs")]
    public virtual StateNT StateKNavigation { get; set; }

    [ForeignKey("VRatingTypeK")]
    [InverseProperty("VRatingOrgTs")]
    public virtual VRatingTypeN VRatingTypeKNavigation { get; set; }

    [ForeignKey("WeightK")]
    [InverseProperty("VRatingOrgTs")]
    public virtual VRatingWeightN WeightKNavigation { get; set; }

    /// <summary>
    /// Inverse of VRatingRT.VRatingOrgKNavigation. Ratings are reachable both here and through each
    /// scorecard.
    /// </summary>
    [InverseProperty("VRatingOrgKNavigation")]
    public virtual ICollection<VRatingRT> VRatingRTs { get; set; } = new HashSet<VRatingRT>();

    [InverseProperty("VRatingOrgKNavigation")]
    public virtual ICollection<VRatingScorecardT> VRatingScorecardTs { get; set; } = new HashSet<VRatingScorecardT>();
}
