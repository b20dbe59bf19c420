/*
 * Maps QuestionAnswerL rows tying one QuestionAnswerN to one CultureInfoN, with QuestionK and
 * AnswerK int keys; the unique index allows at most one row per QAK per CultureInfoK.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("QuestionAnswerL")]
[Index("CultureInfoK", "QAK", Name = "IX_UniqueQuestionAnswerL", IsUnique = true)]
public class QuestionAnswerL
{
    [Key]
    public int QATranslationK { get; set; }

    public int QAK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int TranslatableTableK { get; set; }

    public int QuestionK { get; set; }

    public int AnswerK { get; set; }

    [ForeignKey("CultureInfoK")]
    [InverseProperty("QuestionAnswerLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; }

    [ForeignKey("QAK")]
    [InverseProperty("QuestionAnswerLs")]
    public virtual QuestionAnswerN QAKNavigation { get; set; }

    /// <summary>
    /// Two TranslationDataT navigations without attributes, whose foreign keys are not declared in
    /// this class.
    /// </summary>
    public virtual TranslationDataT TranslationDataT { get; set; }

    public virtual TranslationDataT TranslationDataTNavigation { get; set; }
}
