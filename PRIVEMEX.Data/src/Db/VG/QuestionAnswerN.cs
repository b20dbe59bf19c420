/*
 * Maps QuestionAnswerN rows holding a Question, AnswerHTML, a QA_Type and an optional Sequence,
 * together with their QuestionAnswerL rows and tag links.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("QuestionAnswerN")]
public class QuestionAnswerN
{
    [Key]
    public int QAK { get; set; }

    [StringLength(500)]
    [Unicode(false)]
    public string Question { get; set; }

    [Unicode(false)]
    public string AnswerHTML { get; set; }

    /// <summary>
    /// Holds up to 10 non-Unicode characters.
    /// </summary>
    [StringLength(10)]
    [Unicode(false)]
    public string QA_Type { get; set; }

    /// <summary>
    /// A nullable int, so a row may have no Sequence, and EF Core maps it as a nullable column.
    /// </summary>
    public int? Sequence { get; set; }

    [InverseProperty("QAKNavigation")]
    public virtual ICollection<QuestionAnswerL> QuestionAnswerLs { get; set; } = new HashSet<QuestionAnswerL>();

    [InverseProperty("QAKNavigation")]
    public virtual ICollection<QuestionAnswerTagQuestionAnswerR> QuestionAnswerTagQuestionAnswerRs { get; set; } = new HashSet<QuestionAnswerTagQuestionAnswerR>();
}
