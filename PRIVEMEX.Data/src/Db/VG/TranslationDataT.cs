/*
 * Stores one translated text for a given table, field, culture and object, and exposes the rows of
 * many localized tables that point back to it. The unique index makes the four keys a natural key,
 * so at most one row exists per combination, for example table 3, field 7, culture "es-MX", object
 * 42. CultureInfoK and TranslatableTableK each resolve to a lookup row through a navigation. The
 * collections run the other way, listing the rows that reference this translation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("TranslationDataT")]
[Index("TranslatableTableK", "TranslatableFieldK", "CultureInfoK", "ObjectIntK", Name = "IX_UniqueTranslationDataT", IsUnique = true)]
public class TranslationDataT
{
    /// <summary>
    /// Surrogate identity, separate from the four-column natural key in the unique index.
    /// </summary>
    [Key]
    public int TranslationDataK { get; set; }

    public int TranslatableTableK { get; set; }

    public int TranslatableFieldK { get; set; }

    /// <summary>
    /// Culture code of at most five non-Unicode characters, so a form such as "en-US" fits exactly.
    /// It is also the foreign key to CultureInfoN.
    /// </summary>
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    /// <summary>
    /// Identifies the translated object within the table named by TranslatableTableK. The property
    /// type is nullable, but [Required] makes the column mandatory.
    /// </summary>
    [Required]
    public int? ObjectIntK { get; set; }

    /// <summary>
    /// The translated text itself. Unlike the other strings here it is not marked non-Unicode and
    /// has no length limit.
    /// </summary>
    public string Value { get; set; }

    public bool IsAiTranslated { get; set; }

    public bool IsConfirmed { get; set; }

    [ForeignKey("CultureInfoK")]
    [InverseProperty("TranslationDataTs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; }

    /// <summary>
    /// TranslatableFieldK has no navigation in this class, so only the table part of the
    /// table/field pair is tied to another entity here.
    /// </summary>
    [ForeignKey("TranslatableTableK")]
    [InverseProperty("TranslationDataTs")]
    public virtual TranslatableTableN TranslatableTableKNavigation { get; set; }

    /// <summary>
    /// Every collection starts as an empty HashSet, so a newly constructed entity can be added to
    /// without a null check. Each collection lists the rows of one localized table that reference
    /// this translation.
    /// </summary>
    public virtual ICollection<AnsL> AnsLs { get; set; } = new HashSet<AnsL>();

    /// <summary>
    /// ArticleL appears in six collections, BallotMeasureL in seven, and several other types more
    /// than once. Each collection of a repeated type stands for a separate reference on that type,
    /// so a row appearing in one says nothing about the others.
    /// </summary>
    public virtual ICollection<ArticleL> ArticleLTranslationDataT1s { get; set; } = new HashSet<ArticleL>();

    public virtual ICollection<ArticleL> ArticleLTranslationDataT2s { get; set; } = new HashSet<ArticleL>();

    public virtual ICollection<ArticleL> ArticleLTranslationDataT3s { get; set; } = new HashSet<ArticleL>();

    public virtual ICollection<ArticleL> ArticleLTranslationDataT4s { get; set; } = new HashSet<ArticleL>();

    public virtual ICollection<ArticleL> ArticleLTranslationDataTNavigations { get; set; } = new HashSet<ArticleL>();

    public virtual ICollection<ArticleL> ArticleLTranslationDataTs { get; set; } = new HashSet<ArticleL>();

    public virtual ICollection<ArticleTagL> ArticleTagLs { get; set; } = new HashSet<ArticleTagL>();

    public virtual ICollection<BallotMeasureInfoTypeL> BallotMeasureInfoTypeLs { get; set; } = new HashSet<BallotMeasureInfoTypeL>();

    public virtual ICollection<BallotMeasureL> BallotMeasureLTranslationDataT1s { get; set; } = new HashSet<BallotMeasureL>();

    public virtual ICollection<BallotMeasureL> BallotMeasureLTranslationDataT2s { get; set; } = new HashSet<BallotMeasureL>();

    public virtual ICollection<BallotMeasureL> BallotMeasureLTranslationDataT3s { get; set; } = new HashSet<BallotMeasureL>();

    public virtual ICollection<BallotMeasureL> BallotMeasureLTranslationDataT4s { get; set; } = new HashSet<BallotMeasureL>();

    public virtual ICollection<BallotMeasureL> BallotMeasureLTranslationDataT5s { get; set; } = new HashSet<BallotMeasureL>();

    public virtual ICollection<BallotMeasureL> BallotMeasureLTranslationDataTNavigations { get; set; } = new HashSet<BallotMeasureL>();

    public virtual ICollection<BallotMeasureL> BallotMeasureLTranslationDataTs { get; set; } = new HashSet<BallotMeasureL>();

    public virtual ICollection<BallotMeasureNoteL> BallotMeasureNoteLs { get; set; } = new HashSet<BallotMeasureNoteL>();

    public virtual ICollection<CategoryL> CategoryLs { get; set; } = new HashSet<CategoryL>();

    public virtual ICollection<ElecL> ElecLTranslationDataT1s { get; set; } = new HashSet<ElecL>();

    public virtual ICollection<ElecL> ElecLTranslationDataTNavigations { get; set; } = new HashSet<ElecL>();

    public virtual ICollection<ElecL> ElecLTranslationDataTs { get; set; } = new HashSet<ElecL>();

    public virtual ICollection<GradeCanL> GradeCanLTranslationDataT1s { get; set; } = new HashSet<GradeCanL>();

    public virtual ICollection<GradeCanL> GradeCanLTranslationDataT2s { get; set; } = new HashSet<GradeCanL>();

    public virtual ICollection<GradeCanL> GradeCanLTranslationDataTNavigations { get; set; } = new HashSet<GradeCanL>();

    public virtual ICollection<GradeCanL> GradeCanLTranslationDataTs { get; set; } = new HashSet<GradeCanL>();

    public virtual ICollection<IssueArticleL> IssueArticleLTranslationDataT1s { get; set; } = new HashSet<IssueArticleL>();

    public virtual ICollection<IssueArticleL> IssueArticleLTranslationDataT2s { get; set; } = new HashSet<IssueArticleL>();

    public virtual ICollection<IssueArticleL> IssueArticleLTranslationDataT3s { get; set; } = new HashSet<IssueArticleL>();

    public virtual ICollection<IssueArticleL> IssueArticleLTranslationDataT4s { get; set; } = new HashSet<IssueArticleL>();

    public virtual ICollection<IssueArticleL> IssueArticleLTranslationDataTNavigations { get; set; } = new HashSet<IssueArticleL>();

    public virtual ICollection<IssueArticleL> IssueArticleLTranslationDataTs { get; set; } = new HashSet<IssueArticleL>();

    public virtual ICollection<NoteL> NoteLs { get; set; } = new HashSet<NoteL>();

    public virtual ICollection<OfficeLevelL> OfficeLevelLs { get; set; } = new HashSet<OfficeLevelL>();

    public virtual ICollection<OfficeL> OfficeLs { get; set; } = new HashSet<OfficeL>();

    public virtual ICollection<QuesL> QuesLTranslationDataTNavigations { get; set; } = new HashSet<QuesL>();

    public virtual ICollection<QuesL> QuesLTranslationDataTs { get; set; } = new HashSet<QuesL>();

    public virtual ICollection<QuestionAnswerL> QuestionAnswerLTranslationDataTNavigations { get; set; } = new HashSet<QuestionAnswerL>();

    public virtual ICollection<QuestionAnswerL> QuestionAnswerLTranslationDataTs { get; set; } = new HashSet<QuestionAnswerL>();

    public virtual ICollection<QuestionAnswerTagL> QuestionAnswerTagLs { get; set; } = new HashSet<QuestionAnswerTagL>();

    public virtual ICollection<RaceL> RaceLs { get; set; } = new HashSet<RaceL>();

    public virtual ICollection<StateElectionDataL> StateElectionDataLs { get; set; } = new HashSet<StateElectionDataL>();

    public virtual ICollection<WinnerStatusL> WinnerStatusLs { get; set; } = new HashSet<WinnerStatusL>();
}
