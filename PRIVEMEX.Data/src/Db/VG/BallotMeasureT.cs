/*
 * Maps BallotMeasureT, a ballot measure tied to one office, with optional text, a status code and
 * an optional district and grade key. Endorsements, per-culture texts and notes attach to it
 * through the three collections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("BallotMeasureT")]
public class BallotMeasureT
{
    [Key]
    public int BallotMeasureK { get; set; }

    public int OfficeK { get; set; }

    [Unicode(false)]
    public string? Text { get; set; }

    /// <summary>
    /// Being a nullable bool, it has three states: true, false and not set.
    /// </summary>
    public bool? IsReadyToPublish { get; set; }

    /// <summary>
    /// Holds at most one character and cannot be null.
    /// </summary>
    [Required]
    [Unicode(false)]
    [StringLength(1)]
    public string StatusCode { get; set; } = null!;

    [Unicode(false)]
    [StringLength(100)]
    public string? VotingDistrict { get; set; }

    public int? GradeK { get; set; }

    [ForeignKey("OfficeK")]
    [InverseProperty("BallotMeasureTs")]
    public virtual OfficeT OfficeKNavigation { get; set; } = null!;

    [InverseProperty("BallotMeasureKNavigation")]
    public virtual ICollection<BallotMeasureEndorserR> BallotMeasureEndorserRs { get; set; } = new HashSet<BallotMeasureEndorserR>();

    [InverseProperty("BallotMeasureKNavigation")]
    public virtual ICollection<BallotMeasureL> BallotMeasureLs { get; set; } = new HashSet<BallotMeasureL>();

    [InverseProperty("BallotMeasureKNavigation")]
    public virtual ICollection<BallotMeasureNoteT> BallotMeasureNoteTs { get; set; } = new HashSet<BallotMeasureNoteT>();
}
