/*
 * Office entity tied through its keys and navigation properties to an election, an office level, a
 * questionnaire and an office type. Its translations sit in Languages. EnglishLanguage and
 * SpanishLanguage pick the matching culture case-insensitively, or fall back to a new
 * TranslationFactory model. OfficeLevelAlert reads the alert text through those two lookups.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

public class PoliticalOfficeModel
{
    public int ElecK { get; set; }
    public int OfficeLevelK { get; set; }
    public byte OfficeSeqK { get; set; }
    public int OfficeK { get; set; }
    public int SurveyK { get; set; }
    public string? Text { get; set; }
    public int OfficeTypeK { get; set; }
    public bool DisplayJudicialRating { get; set; }
    /// <summary>
    /// Nullable but starts false, so a new office reports no runoffs rather than an unknown value.
    /// </summary>
    public bool? CanHaveRunoffs { get; set; } = false;
    public string LocMatchCode { get; set; } = string.Empty;
    /// <summary>
    /// Starts as "-", and LocMatchCode starts empty, so a new office never holds null location
    /// codes.
    /// </summary>
    public string LocDistTypeK { get; set; } = "-";

    public ICollection<PoliticalOfficeLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<PoliticalOfficeLanguageModel>();

    public PoliticalOfficeLanguageModel EnglishLanguage
    {
        get
        {
            // The fallback model is not added to Languages, so changes to it are not kept on this
            // office.
            return
                Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower())
                ?? TranslationFactory.NewLanguageModel<PoliticalOfficeLanguageModel>("en-US");
        }
    }

    public PoliticalOfficeLanguageModel SpanishLanguage
    {
        get
        {
            return
                Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower())
                ?? TranslationFactory.NewLanguageModel<PoliticalOfficeLanguageModel>("es-US");
        }
    }

    public string EnglishOfficeLevelAlert => EnglishLanguage.TranslationOfficeLevelAlertData.Value;
    /// <summary>
    /// Gives an empty string when PoliticalOfficeLevel is not loaded.
    /// </summary>
    public string EnglishOfficeLevelName => PoliticalOfficeLevel?.EnglishLanguage?.Text ?? "";
    /// <summary>
    /// Needs PoliticalOfficeType to be loaded before it is read.
    /// </summary>
    public string PoliticalOfficeTypeName => PoliticalOfficeType.Text;

    /// <summary>
    /// Any culture other than es-US, in any casing, returns the English alert; missing translation
    /// data gives an empty string.
    /// </summary>
    public string OfficeLevelAlert(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.TranslationOfficeLevelAlertData?.Value ?? "";
        }
        else
        {
            return EnglishLanguage?.TranslationOfficeLevelAlertData?.Value ?? "";
        }
    }
    public ElectionModel Election { get; set; }
    public PoliticalOfficeLevelModel PoliticalOfficeLevel { get; set; }
    public QuestionnaireModel Questionnaire { get; set; }
    public PoliticalOfficeTypeModel PoliticalOfficeType { get; set; }
}
