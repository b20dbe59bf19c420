/*
 * FAQ tag entity with a description, an icon URL and a Filterable flag that starts true. Its
 * English and Spanish text come from the matching rows in Languages.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class QuestionAnswerTagModel
{
    /// <summary>
    /// Static, so every instance shares it; it holds the same FaqTag value that
    /// QuestionAnswerTagLanguageModel starts with.
    /// </summary>
    public static Libs.DbEnums.TranslatableTable TranslatableTable = Libs.DbEnums.TranslatableTable.FaqTag;

    [Key]
    public int QuestionAnswerTagK { get; set; }

    [Unicode(false)]
    public string Description { get; set; }

    public string IconURL { get; set; }

    public bool Filterable { get; set; } = true;

    public List<QuestionAnswerTagLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<QuestionAnswerTagLanguageModel>();

    public QuestionAnswerTagLanguageModel? EnglishLanguage
    {
        get
        {
            // Matches the culture case-insensitively. When there is no match, or Languages is
            // null, it falls back to a new TranslationFactory model, and that model is not added
            // to Languages.
            return
                Languages?.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower())
                ?? TranslationFactory.NewLanguageModel<QuestionAnswerTagLanguageModel>("en-US");
        }
    }

    public QuestionAnswerTagLanguageModel? SpanishLanguage
    {
        get
        {
            return
                Languages?.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower())
                ?? TranslationFactory.NewLanguageModel<QuestionAnswerTagLanguageModel>("es-US");
        }
    }

    /// <summary>
    /// Empty string when the chosen row has no translation data.
    /// </summary>
    public string EnglishText
    {
        get
        {
            return
                EnglishLanguage.TranslationTextData?.Value
                ?? "";
        }
    }

    public string SpanishText
    {
        get
        {
            return
                SpanishLanguage.TranslationTextData?.Value
                ?? "";
        }
    }
}
