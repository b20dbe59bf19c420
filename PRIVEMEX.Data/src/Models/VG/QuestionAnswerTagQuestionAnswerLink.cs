/*
 * Join row linking a FAQ tag (QuestionAnswerTagK) to a FAQ entry (QAK);
 * QuestionAnswerModel.EnglishTagsCsv reads the tag through QuestionAnswerTag.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

public class QuestionAnswerTagQuestionAnswerLink
{
    [Key]
    public int QuestionAnswerTagQuestionAnswerK { get; set; }
    public int QuestionAnswerTagK { get; set; }
    public int QAK { get; set; }
    public QuestionAnswerTagModel QuestionAnswerTag { get; set; }
}
