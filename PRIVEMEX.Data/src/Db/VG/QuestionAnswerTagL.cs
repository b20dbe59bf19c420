/*
 * Maps QuestionAnswerTagL rows tying one QuestionAnswerTagT to one CultureInfoN with a TextK key;
 * the unique index spans four columns, so the same tag and culture may repeat when
 * TranslatableTableK or TextK differs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("QuestionAnswerTagL")]
[Index("CultureInfoK", "QuestionAnswerTagK", "TranslatableTableK", "TextK", Name = "IX_UniqueQuestionAnswerTagL", IsUnique = true)]
public class QuestionAnswerTagL
{
    [Key]
    public int QuestionAnswerTagTranslationK { get; set; }

    public int QuestionAnswerTagK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int TranslatableTableK { get; set; }

    public int TextK { get; set; }

    [ForeignKey("CultureInfoK")]
    [InverseProperty("QuestionAnswerTagLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; }

    [ForeignKey("QuestionAnswerTagK")]
    [InverseProperty("QuestionAnswerTagLs")]
    public virtual QuestionAnswerTagT QuestionAnswerTagKNavigation { get; set; }

    /// <summary>
    /// A single TranslationDataT navigation with no foreign key declared in this class.
    /// </summary>
    public virtual TranslationDataT TranslationDataT { get; set; }
}
