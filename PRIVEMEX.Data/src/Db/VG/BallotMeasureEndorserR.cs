/*
 * Maps BallotMeasureEndorserR, which links an endorser to a ballot measure, with IsFor telling
 * whether the endorsement supports or opposes it. The unique index on the measure and endorser
 * keys allows one stance per endorser per measure.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("BallotMeasureEndorserR")]
[Index("BallotMeasureK", "EndorserK", Name = "IX_BallotMeasureEndorserR", IsUnique = true)]
public class BallotMeasureEndorserR
{
    public int BallotMeasureK { get; set; }

    public int EndorserK { get; set; }

    public bool IsFor { get; set; }

    [Key]
    public int BallotMeasureEndorserK { get; set; }

    [ForeignKey("BallotMeasureK")]
    [InverseProperty("BallotMeasureEndorserRs")]
    public virtual BallotMeasureT BallotMeasureKNavigation { get; set; } = null!;

    [ForeignKey("EndorserK")]
    [InverseProperty("BallotMeasureEndorserRs")]
    public virtual EndorserT EndorserKNavigation { get; set; } = null!;
}
