/*
 * Holds an issue article's image URLs, active flag and per-culture translations, plus helpers that
 * pick the English or Spanish entry and read its text, which falls back to an empty string.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.Models.VG;

public class IssueArticleModel
{
    [Key]
    public int IssueArticleK { get; set; }

    [Unicode(false)]
    public string TeaserImageURL { get; set; }

    [Unicode(false)]
    public string CarouselTileImageURL { get; set; }

    /// <summary>
    /// Matches CultureInfoK regardless of case. If Languages is null or has no en-US entry, every
    /// read calls TranslationFactory for a model, and that model is not added to Languages.
    /// </summary>
    public IssueArticleLanguageModel EnglishLanguage => Languages?.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? 
                                                        TranslationFactory.NewLanguageModel<IssueArticleLanguageModel>("en-US");

    public IssueArticleLanguageModel SpanishLanguage => Languages?.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? 
                                                        TranslationFactory.NewLanguageModel<IssueArticleLanguageModel>("es-US");

    // The Translation Fields

    public string EnglishTitle => EnglishLanguage?.TranslationTitleData?.Value ?? "";
  
    public string EnglishBody => EnglishLanguage?.TranslationBodyData?.Value ?? "";


    /// <summary>
    /// Any culture other than es-US, such as "fr-FR", yields the English title. cultureInfoK must
    /// not be null, because ToLower is called on it.
    /// </summary>
    public string Title(string cultureInfoK) =>
        cultureInfoK.ToLower() == "es-US".ToLower() ? SpanishLanguage?.TranslationTitleData?.Value ?? "" : EnglishLanguage?.TranslationTitleData?.Value ?? "";

    /// <summary>
    /// IconURL and HeroImageURL default to empty strings, and IsActive defaults to true.
    /// </summary>
    public string IconURL { get; set; } = string.Empty;

    [Unicode(false)]
    public string HeroImageURL { get; set; } = string.Empty;

    public bool IsActive { get; set; } = true;

    /// <summary>
    /// Languages supported for this article
    /// </summary>
    public List<IssueArticleLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<IssueArticleLanguageModel>();

}
