/*
 * Maps a scorecard issued by a rating organization and lists the ratings recorded on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("VRatingScorecardT")]
[Index("VRatingOrgK", "Text", Name = "IX_VRatingScorecardT_UniqueText", IsUnique = true)]
[Index("VRatingOrgK", Name = "IX_VRatingScorecardT_VRatingOrgK")]
public class VRatingScorecardT
{
    public int VRatingOrgK { get; set; }

    [Key]
    public int VRatingScorecardK { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string Text { get; set; }

    /// <summary>
    /// Plain datetime column, finer than the smalldatetime used on VRatingOrgT.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime DateCreated { get; set; }

    [ForeignKey("VRatingOrgK")]
    [InverseProperty("VRatingScorecardTs")]
    public virtual VRatingOrgT VRatingOrgKNavigation { get; set; }

    [InverseProperty("VRatingScorecardKNavigation")]
    public virtual ICollection<VRatingRT> VRatingRTs { get; set; } = new HashSet<VRatingRT>();
}
