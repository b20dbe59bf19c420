/*
 * Entity Framework Core maps this class to the CultureInfoN table, one row per culture, keyed by a
 * non-Unicode string of up to five characters. Every collection below is the inverse side of a
 * CultureInfoKNavigation reference on a per-culture child entity. EF fills each collection with
 * the child rows whose CultureInfoK equals this row's key. Each collection starts as an empty
 * HashSet on a new instance, so children can be added without a null check. The Text and
 * TwoLetterAbbreviation columns are required.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// Stored in static table to allow a flat set of entities so tables can be found easier for translating.     old table name: CultureInfo
/// </summary>
[Table("CultureInfoN")]
public class CultureInfoN
{
    /// <summary>
    /// desc: Culture key (e.g. "es" for es-ES, "en" for en-US).   values: es=Spanish
    /// </summary>
    [Key]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; } = null!;

    /// <summary>
    /// desc: Name, old prop name: CultureString
    /// </summary>
    [Required]
    public string Text { get; set; } = null!;

    /// <summary>
    /// desc: Culture two letter key eg "en" for en-US. old prop name: CultureKey
    /// </summary>
    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string TwoLetterAbbreviation { get; set; } = null!;

    /// <summary>
    /// The string names the reference property on AnsL that pairs with this collection, so renaming
    /// that property means changing this string too.
    /// </summary>
    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<AnsL> AnsLs { get; set; } = new HashSet<AnsL>();

    /// <summary>
    /// The same pairing rule applies here and to every collection below, each against its own child
    /// type's CultureInfoKNavigation.
    /// </summary>
    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<ArticleL> ArticleLs { get; set; } = new HashSet<ArticleL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<ArticleTagL> ArticleTagLs { get; set; } = new HashSet<ArticleTagL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<BallotMeasureInfoTypeL> BallotMeasureInfoTypeLs { get; set; } = new HashSet<BallotMeasureInfoTypeL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<BallotMeasureL> BallotMeasureLs { get; set; } = new HashSet<BallotMeasureL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<BallotMeasureNoteL> BallotMeasureNoteLs { get; set; } = new HashSet<BallotMeasureNoteL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<CategoryL> CategoryLs { get; set; } = new HashSet<CategoryL>();

    /// <summary>
    /// ElecL's CultureInfoK column is also limited to five non-Unicode characters, matching this
    /// key, so any culture key that fits here fits there.
    /// </summary>
    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<ElecL> ElecLs { get; set; } = new HashSet<ElecL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<GradeCanL> GradeCanLs { get; set; } = new HashSet<GradeCanL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<IssueArticleL> IssueArticleLs { get; set; } = new HashSet<IssueArticleL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<NoteL> NoteLs { get; set; } = new HashSet<NoteL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<OfficeLevelL> OfficeLevelLs { get; set; } = new HashSet<OfficeLevelL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<OfficeL> OfficeLs { get; set; } = new HashSet<OfficeL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<QuesL> QuesLs { get; set; } = new HashSet<QuesL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<QuestionAnswerL> QuestionAnswerLs { get; set; } = new HashSet<QuestionAnswerL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<QuestionAnswerTagL> QuestionAnswerTagLs { get; set; } = new HashSet<QuestionAnswerTagL>();

    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<RaceL> RaceLs { get; set; } = new HashSet<RaceL>();

    /// <summary>
    /// This collection follows the same CultureInfoKNavigation pairing. It is separate from ElecL's
    /// three TranslationDataT references, which carry no InverseProperty pointing at this class.
    /// </summary>
    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<TranslationDataT> TranslationDataTs { get; set; } = new HashSet<TranslationDataT>();

    /// <summary>
    /// Because HashSet is the backing type, adding the same instance twice keeps one entry.
    /// </summary>
    [InverseProperty("CultureInfoKNavigation")]
    public virtual ICollection<WinnerStatusL> WinnerStatusLs { get; set; } = new HashSet<WinnerStatusL>();
}
