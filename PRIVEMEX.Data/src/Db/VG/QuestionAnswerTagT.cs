/*
 * Maps QuestionAnswerTagT rows holding a Description, a Filterable flag and an IconURL, together
 * with their QuestionAnswerTagL rows and links to QuestionAnswerN rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("QuestionAnswerTagT")]
public class QuestionAnswerTagT
{
    [Key]
    public int QuestionAnswerTagK { get; set; }

    [Unicode(false)]
    public string Description { get; set; }

    /// <summary>
    /// A non-nullable bool, so it defaults to false until set.
    /// </summary>
    public bool Filterable { get; set; }

    [Unicode(false)]
    public string IconURL { get; set; }

    /// <summary>
    /// Both collections start as empty sets and are never null on a new instance.
    /// </summary>
    [InverseProperty("QuestionAnswerTagKNavigation")]
    public virtual ICollection<QuestionAnswerTagL> QuestionAnswerTagLs { get; set; } = new HashSet<QuestionAnswerTagL>();

    [InverseProperty("QuestionAnswerTagKNavigation")]
    public virtual ICollection<QuestionAnswerTagQuestionAnswerR> QuestionAnswerTagQuestionAnswerRs { get; set; } = new HashSet<QuestionAnswerTagQuestionAnswerR>();
}
