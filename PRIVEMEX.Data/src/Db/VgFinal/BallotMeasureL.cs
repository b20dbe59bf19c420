/*
 * Holds one culture's wording of a ballot measure, and every text field is required. The unique
 * index on CultureInfoK, BallotMeasureK and ElecK allows at most one such row per culture per
 * measure, so a second insert for the same three values is rejected.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("BallotMeasureL")]
[Index("CultureInfoK", "BallotMeasureK", "ElecK", Name = "IX_BallotMeasureL", IsUnique = true)]
public class BallotMeasureL
{
    /// <summary>
    /// This is the row's own single-column key; the link to the measure is carried separately by
    /// BallotMeasureK and ElecK.
    /// </summary>
    [Key]
    public int BallotMeasureLanguageK { get; set; }

    /// <summary>
    /// Five characters fit a culture name such as "en-US" or "es".
    /// </summary>
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int BallotMeasureK { get; set; }

    public int ElecK { get; set; }

    [Required]
    [Unicode(false)]
    public string BallotLanguage { get; set; }

    [Required]
    [Unicode(false)]
    public string WhatItMeans { get; set; }

    [Required]
    [Unicode(false)]
    public string WhatItMeansAccept { get; set; }

    [Required]
    [Unicode(false)]
    public string WhatItMeansReject { get; set; }

    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string TermForAccept { get; set; }

    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string TermForReject { get; set; }

    [Required]
    [Unicode(false)]
    public string Alert { get; set; }

    [ForeignKey("BallotMeasureK,ElecK")]
    [InverseProperty("BallotMeasureLs")]
    public virtual BallotMeasureF BallotMeasureF { get; set; }
}
