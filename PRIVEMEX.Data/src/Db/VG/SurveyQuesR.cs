/*
 * Links a question to a survey as a separate row with its own surrogate key, SurveyQuesK, and
 * records the question's position number in that survey.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG;

[Table("SurveyQuesR")]
[Index(nameof(SurveyK), nameof(QuesK), Name = "IX_SurveyQuesR", IsUnique = true)]
public class SurveyQuesR
{
    /// <summary>
    /// The unique index on SurveyK and QuesK stops one question from being added twice to the same
    /// survey.
    /// </summary>
    public int  SurveyK         { get; set; }
    public int  QuesK           { get; set; }
    /// <summary>
    /// A byte, so positions range from 0 to 255.
    /// </summary>
    public byte SeqInSurvey     { get; set; }
    [Key]
    public int  SurveyQuesK     { get; set; }

    [ForeignKey(nameof(QuesK))]
    [InverseProperty(nameof(QuesT.SurveyQuesRs))]
    public virtual QuesT QuesKNavigation { get; set; }
    [ForeignKey(nameof(SurveyK))]
    [InverseProperty(nameof(SurveyT.SurveyQuesRs))]
    public virtual SurveyT SurveyKNavigation { get; set; }
}
