/*
 * Maps BallotMeasureL, which holds the per-culture text of one ballot measure, with a unique index
 * that allows at most one row per measure and culture. Each text column is a nullable int key into
 * translation data rather than the text itself, and seven TranslationDataT navigations load those
 * entries.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("BallotMeasureL")]
[Index("BallotMeasureK", "CultureInfoK", Name = "IX_UniqueBallotMeasureL", IsUnique = true)]
public class BallotMeasureL
{
    [Key]
    public int BallotMeasureLanguageK { get; set; }

    public int BallotMeasureK { get; set; }

    [Required]
    [Unicode(false)]
    [StringLength(5)]
    public string CultureInfoK { get; set; } = null!;

    public int TranslatableTableK { get; set; }

    /// <summary>
    /// Each of these seven keys may be null, so a culture row can carry some of the texts and not
    /// others.
    /// </summary>
    public int? AlertK { get; set; }

    public int? BallotLanguageK { get; set; }

    public int? WhatItMeansK { get; set; }

    public int? WhatItMeansAcceptK { get; set; }

    public int? WhatItMeansRejectK { get; set; }

    public int? TermForAcceptK { get; set; }

    public int? TermForRejectK { get; set; }

    [ForeignKey("BallotMeasureK")]
    [InverseProperty("BallotMeasureLs")]
    public virtual BallotMeasureT BallotMeasureKNavigation { get; set; } = null!;

    [ForeignKey("CultureInfoK")]
    [InverseProperty("BallotMeasureLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; } = null!;

    /// <summary>
    /// None of the seven navigations here carries a ForeignKey attribute, and their numbered names
    /// do not show which int column each one follows.
    /// </summary>
    public virtual TranslationDataT TranslationDataT { get; set; } = null!;

    public virtual TranslationDataT TranslationDataT1 { get; set; } = null!;

    public virtual TranslationDataT TranslationDataT2 { get; set; } = null!;

    public virtual TranslationDataT TranslationDataT3 { get; set; } = null!;

    public virtual TranslationDataT TranslationDataT4 { get; set; } = null!;

    public virtual TranslationDataT TranslationDataT5 { get; set; } = null!;

    public virtual TranslationDataT TranslationDataTNavigation { get; set; } = null!;
}
