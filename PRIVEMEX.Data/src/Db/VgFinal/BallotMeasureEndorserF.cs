/*
 * Maps one endorser row of a ballot measure for Entity Framework Core. The reference navigation at
 * the end ties it to its parent BallotMeasureF through the shared BallotMeasureK and ElecK values,
 * which are also two of the row's three key parts.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("BallotMeasureEndorserF")]
public class BallotMeasureEndorserF
{
    /// <summary>
    /// The key also includes BallotMeasureK and ElecK, so the same BallotMeasureEndorserK value may
    /// recur under a different measure.
    /// </summary>
    [Key]
    public int BallotMeasureEndorserK { get; set; }

    [Key]
    public int BallotMeasureK { get; set; }

    [Key]
    public int ElecK { get; set; }

    public bool IsFor { get; set; }

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string EndorserName { get; set; }

    [StringLength(500)]
    [Unicode(false)]
    public string Title { get; set; }

    [StringLength(5000)]
    [Unicode(false)]
    public string Description { get; set; }

    [StringLength(500)]
    [Unicode(false)]
    public string Url { get; set; }

    [StringLength(500)]
    [Unicode(false)]
    public string UrlFacebook { get; set; }

    [StringLength(500)]
    [Unicode(false)]
    public string VRatingWeightText { get; set; }

    public byte? VRatingWeightSeq { get; set; }

    /// <summary>
    /// The column names in the attribute must follow BallotMeasureF's key order: BallotMeasureK,
    /// then ElecK.
    /// </summary>
    [ForeignKey("BallotMeasureK,ElecK")]
    [InverseProperty("BallotMeasureEndorserFs")]
    public virtual BallotMeasureF BallotMeasureF { get; set; }
}
