/*
 * Join row placing one question in one questionnaire; SeqInSurvey is a byte, so positions run from
 * 0 to 255.
 */
namespace PRIVEMEX.Data.Models.VG
{
    public class QuestionnaireQuestionLinkModel
    {
        public int SurveyQuesK { get; set; }
        public int SurveyK { get; set; }
        public int QuesK { get; set; }
        public byte SeqInSurvey { get; set; }

        public QuestionnaireCategoryModel Category { get; set; }
        public QuestionnaireQuestionModel Question { get; set; }
    }
}
