/*
 * Holds one panelist's optional byte score for one question about one candidate, with navigations
 * to the candidate, the panelist and the question.
 */
namespace PRIVEMEX.Data.Models.VG;

public class ScoreQuestionModel
{
	public int ScoreQuesK { get; set; }
	public int CanK { get; set; }
	public int PanelistK { get; set; }
	public int QuesK { get; set; }
	public byte? Score { get; set; }

	public PersonModel Candidate { get; set; } = null!;
	public PersonModel Panelist { get; set; } = null!;
	public QuestionnaireQuestionModel Question { get; set; } = null!;
}
