/*
 * Maps link rows between one QuestionAnswerN and one QuestionAnswerTagT; the unique index on QAK
 * and QuestionAnswerTagK keeps each pairing to one row, while a separate int key identifies the
 * row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("QuestionAnswerTagQuestionAnswerR")]
[Index("QAK", "QuestionAnswerTagK", Name = "IX_QuestionAnswerTagQuestionAnswerR", IsUnique = true)]
public class QuestionAnswerTagQuestionAnswerR
{
    public int QuestionAnswerTagK { get; set; }

    public int QAK { get; set; }

    [StringLength(10)]
    public string dummy { get; set; }

    /// <summary>
    /// Declared after the foreign keys, but the Key attribute still makes it the primary key.
    /// </summary>
    [Key]
    public int QuestionAnswerTagQuestionAnswerK { get; set; }

    [ForeignKey("QAK")]
    [InverseProperty("QuestionAnswerTagQuestionAnswerRs")]
    public virtual QuestionAnswerN QAKNavigation { get; set; }

    [ForeignKey("QuestionAnswerTagK")]
    [InverseProperty("QuestionAnswerTagQuestionAnswerRs")]
    public virtual QuestionAnswerTagT QuestionAnswerTagKNavigation { get; set; }
}
