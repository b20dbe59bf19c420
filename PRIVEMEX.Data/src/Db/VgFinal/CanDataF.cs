/*
 * Holds extended detail for a single CanF row. It shares CanF's four-part key (ElecK, RaceK,
 * PrimaryPartyK, CanK) and uses those same four columns as its foreign key, which makes it a
 * one-to-one dependent: there is at most one per CanF and it cannot be saved without a matching
 * CanF. Most numeric fields pair with a required text column holding detail, while the columns
 * whose names end in Json and QuestionnaireBlurb are optional.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("CanDataF")]
public class CanDataF
{
    [Key]
    public int ElecK { get; set; }

    [Key]
    public int RaceK { get; set; }

    /// <summary>
    /// This string key part is limited to 20 non-Unicode characters, the same as PrimaryPartyK in
    /// CanF.
    /// </summary>
    [Key]
    [StringLength(20)]
    [Unicode(false)]
    public string PrimaryPartyK { get; set; }

    [Key]
    public int CanK { get; set; }

    /// <summary>
    /// Nullable bytes hold 0 to 255 or no value, while the paired detail string is required, so a
    /// row can carry detail text with no rating.
    /// </summary>
    public byte? VoteRatCons { get; set; }

    [Required]
    [Unicode(false)]
    public string VoteRatConsDet { get; set; }

    public byte? VoteRatLib { get; set; }

    [Required]
    [Unicode(false)]
    public string VoteRatLibDet { get; set; }

    public byte? VvrFrCons { get; set; }

    public byte? VvrFrLib { get; set; }

    public byte? VvrToCons { get; set; }

    public byte? VvrToLib { get; set; }

    /// <summary>
    /// Non-nullable ints default to 0 on a new instance, so an unset donation field is saved as 0
    /// rather than null.
    /// </summary>
    public int DonFrCons { get; set; }

    [Required]
    [Unicode(false)]
    public string DonFrConsDet { get; set; }

    public int DonFrLib { get; set; }

    [Required]
    [Unicode(false)]
    public string DonFrLibDet { get; set; }

    public int DonToCons { get; set; }

    [Required]
    [Unicode(false)]
    public string DonToConsDet { get; set; }

    public int DonToLib { get; set; }

    [Required]
    [Unicode(false)]
    public string DonToLibDet { get; set; }

    [Required]
    [Unicode(false)]
    public string EndorseCons { get; set; }

    [Required]
    [Unicode(false)]
    public string EndorseOther { get; set; }

    [Required]
    [Unicode(false)]
    public string EndorseLib { get; set; }

    /// <summary>
    /// An unset string property is null on a new instance, so every required string in this class
    /// needs a value before the row is saved, or the NOT NULL column rejects it.
    /// </summary>
    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string EndorseFrCan { get; set; }

    [Required]
    [Unicode(false)]
    public string InfoOtherSrc { get; set; }

    /// <summary>
    /// A column is bounded only where a length is given (up to 8000 here); required strings without
    /// one are unbounded.
    /// </summary>
    [Required]
    [StringLength(8000)]
    [Unicode(false)]
    public string SurvQues { get; set; }

    [Required]
    [StringLength(8000)]
    [Unicode(false)]
    public string SurvCat { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string SurvAgreeDis { get; set; }

    [Required]
    [Unicode(false)]
    public string SurvAns { get; set; }

    [Required]
    [Unicode(false)]
    public string SurvNotes { get; set; }

    [Required]
    [StringLength(8000)]
    [Unicode(false)]
    public string SurvSources { get; set; }

    [Required]
    [StringLength(8000)]
    [Unicode(false)]
    public string BgEduc { get; set; }

    [Required]
    [StringLength(8000)]
    [Unicode(false)]
    public string BgVocation { get; set; }

    [Required]
    [StringLength(8000)]
    [Unicode(false)]
    public string BgAffilOrgs { get; set; }

    [Required]
    [StringLength(8000)]
    [Unicode(false)]
    public string BgPolHeld { get; set; }

    [Required]
    [StringLength(8000)]
    [Unicode(false)]
    public string BgPolSought { get; set; }

    [Required]
    [Unicode(false)]
    public string VvrFrConsDet { get; set; }

    [Required]
    [Unicode(false)]
    public string VvrFrLibDet { get; set; }

    [Required]
    [Unicode(false)]
    public string VvrToConsDet { get; set; }

    [Required]
    [Unicode(false)]
    public string VvrToLibDet { get; set; }

    /// <summary>
    /// Both flags are nullable, so null is stored distinctly from false.
    /// </summary>
    public bool? ShowSurveyDisclaimer { get; set; }

    public bool? ShowEndorDisclaimer { get; set; }

    [Unicode(false)]
    public string InfoOtherSrcNotesJson { get; set; }

    [Unicode(false)]
    public string SurvNotesJson { get; set; }

    [Unicode(false)]
    public string FinSrcDocJson { get; set; }

    [StringLength(500)]
    [Unicode(false)]
    public string QuestionnaireBlurb { get; set; }

    [ForeignKey("ElecK,RaceK,PrimaryPartyK,CanK")]
    [InverseProperty("CanDataF")]
    public virtual CanF CanF { get; set; }
}
