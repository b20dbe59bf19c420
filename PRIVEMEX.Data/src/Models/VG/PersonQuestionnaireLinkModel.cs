/*
 * Links a person to a questionnaire (SurveyK) with first and last work dates; a null HasAgreedDate
 * means no agreement date is recorded.
 */
namespace PRIVEMEX.Data.Models.VG;

public class PersonQuestionnaireLinkModel
{
    public int PersSurveyK { get; set; }
    public int PersK { get; set; }
    public int SurveyK { get; set; }
    public DateTime FirstWorkedOnDate { get; set; }
    public DateTime LastWorkedOnDate { get; set; }
    public DateTime? HasAgreedDate { get; set; }
}
