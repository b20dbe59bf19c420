/*
 * Office level entity that keeps its translations in Languages and picks the en-US or es-US row to
 * supply display text. Both lookups compare cultures case-insensitively. When no row matches, they
 * return a new TranslationFactory model instead of null.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

public class PoliticalOfficeLevelModel
{
    [Key]
    public int OfficeLevelK { get; set; }

    public string Value { get; set; } = null!;

    public ICollection<PoliticalOfficeLevelLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<PoliticalOfficeLevelLanguageModel>();

    public PoliticalOfficeLevelLanguageModel EnglishLanguage
    {
        get
        {
            // The fallback model is not stored in Languages, so edits to it are lost unless the
            // caller adds it.
            return
                Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower())
                ?? TranslationFactory.NewLanguageModel<PoliticalOfficeLevelLanguageModel>("en-US");
        }
    }

    public PoliticalOfficeLevelLanguageModel SpanishLanguage
    {
        get
        {
            return
                Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower())
                ?? TranslationFactory.NewLanguageModel<PoliticalOfficeLevelLanguageModel>("es-US");
        }
    }

    public string EnglishText => EnglishLanguage.TranslationTextData.Value;

    /// <summary>
    /// Only es-US, in any casing, selects Spanish; every other culture, such as "fr-FR", gets
    /// English. cultureInfoK must not be null.
    /// </summary>
    public string Text(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.TranslationTextData?.Value ?? "";
        }
        else
        {
            return EnglishLanguage?.TranslationTextData?.Value ?? "";
        }
    }
    /// <summary>
    /// Example: level 3 whose English text is "State" gives "(3) State".
    /// </summary>
    public string EnglishGroupHeading => $"({OfficeLevelK}) {EnglishText}";
}
