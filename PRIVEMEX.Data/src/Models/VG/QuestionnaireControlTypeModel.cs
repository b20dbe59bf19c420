/*
 * Lookup of answer control kinds; IsList marks the controls QuestionnaireQuestionModel treats as
 * multiple choice.
 */
namespace PRIVEMEX.Data.Models.VG
{
    public class QuestionnaireControlTypeModel
    {
        public string ControlTypeK { get; set; }
        public bool IsList { get; set; }
        public string Enum { get; set; }
        public string Text { get; set; }
    }
}
