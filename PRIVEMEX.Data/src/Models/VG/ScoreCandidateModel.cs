/*
 * Links a candidate and a panelist by key, with an optional byte average, an optional grade, and
 * navigations to both people and the grade.
 */
namespace PRIVEMEX.Data.Models.VG;

public class ScoreCandidateModel
{
	public int ScoreCanK { get; set; }
	public int CanK { get; set; }
	public int PanelistK { get; set; }
	public byte? Average { get; set; }
	public int? GradeK { get; set; }

	public PersonModel Candidate { get; set; } = null!;
	public CandidateGradeModel? CandidateGrade { get; set; }
	public PersonModel Panelist { get; set; } = null!;
}
