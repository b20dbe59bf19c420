/*
 * Groups one numbered survey question with its category, answer type, answer and notes.
 */
namespace PRIVEMEX.Data.Models.VG;

public class SurveyQuesAnswer
{
	public int QuesNum { get; set; }
	public int QuesK { get; set; }
	public int Seq { get; set; }
	/// <summary>
	/// Pads Seq to four digits and appends the English category text, so Seq 7 gives 0007:Economy.
	/// Category must be set.
	/// </summary>
	public string CategoryOrder => $"{Seq:000#}:{Category.EnglishLanguage.Text}";
	public QuestionnaireCategoryModel? Category { get; set; }
	public QuestionnaireQuestionModel? Question { get; set; }
	public QuestionnaireAnswerTypeModel? AnswerType { get; set; }
	public QuestionnaireAnswerModel? Answer { get; set; }
	public List<NoteModel>? Notes { get; set; }
}
