/*
 * Carries one candidate's questionnaire data. Legacy survey fields are stored as strings separated
 * by carriage returns and exposed as split arrays. Structured question models and publish flags
 * sit beside them. Both Have properties first test the legacy answer text before looking at any
 * split parts.
 */
using PRIVEMEX.Data.Models.VgFinal;

namespace PRIVEMEX.Data.Records.VGFinal;

public record CandidateProfileQuestionnaireModel
{
    public int ElecK { get; init; }
    public int RaceK { get; init; }
    public string PrimaryPartyK { get; init; }
    public int CanK { get; init; }

    public bool? ShowSurveyDisclaimer { get; set; }
    public string LegacySurvNotesJson { get; set; } = null;
    public string LegacySurvQues { get; set; } = null;
    public string LegacySurvCat { get; set; } = null;
    public string LegacySurvAns { get; set; } = null;
    public string LegacySurvNotes { get; set; } = null;
    public string LegacySurvSources { get; set; } = null;
    
    public bool HaveLegacyQuestionnaireAnswers
    {
        get
        {
            if ((LegacySurvAns ?? "").Length < 1)
            {
                return false;
            }

            // True as soon as any answer segment lacks the phrase "did not answer" in any letter
            // case; two segments that both read that phrase give false.
            foreach (var legacyAnswer in LegacyAnswers.ToList())
            {
                if (!legacyAnswer.ToLower().Contains("did not answer"))
                {
                    return true;
                }
            }
            return false;
        }
    }
    
    public bool HaveLegacyQuestionnaireQuestions
    {
        get
        {
            // Checks the answer text rather than the question text, so questions with an empty
            // answer field report false.
            if ((LegacySurvAns ?? "").Length < 1)
            {
                return false;
            }

            return LegacyQuestions.Any();
        }
    }
    
    /// <summary>
    /// Splits on '\r' alone, so a null or empty field yields one empty element, not an empty array,
    /// and a '\n' after each '\r' stays at the start of the next element.
    /// </summary>
    public string[] LegacyQuestions => (LegacySurvQues ?? "").Split('\r');
    public string[] LegacyAnswers => (LegacySurvAns ?? "").Split('\r');
    public string[] LegacyNotes => (LegacySurvNotes ?? "").Split('\r');
    public string[] LegacySources => (LegacySurvSources ?? "").Split('\r');
    public string[] LegacyCategories => (LegacySurvCat ?? "").Split('\r');
    /// <summary>
    /// Null is tested directly here, but the result still matches the others: one empty element.
    /// </summary>
    public string[] LegacyNotesJson => LegacySurvNotesJson != null ? LegacySurvNotesJson.Split('\r') : new[] { "" } ;
    
    public List<CandidateQuestionModel> CandidateQuestions { get; set; } = new List<CandidateQuestionModel>();
    
    public bool? RaceIsReadyToPublish { get; set; }
    public int? ElectionPublishType { get; set; }
}
