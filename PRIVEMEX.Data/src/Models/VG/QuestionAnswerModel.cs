/*
 * FAQ entry whose question and answer text come from per-culture rows in Languages and whose tags
 * come through QuestionAnswerTagLinks. When no row matches, the English and Spanish lookups return
 * a new TranslationFactory model. The text accessors then give an empty string rather than null.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

public class QuestionAnswerModel
{
    [Key]
    public int QAK { get; set; }

    [StringLength(10)]
    public string? QA_Type { get; set; }

    public int? Sequence { get; set; }

    public List<QuestionAnswerLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<QuestionAnswerLanguageModel>();

    public QuestionAnswerLanguageModel EnglishLanguage
    {
        get
        {
            // Compares cultures case-sensitively, unlike the other models here, so a row stored as
            // "en-us" is not found.
            return Languages.FirstOrDefault(x => x.CultureInfoK == "en-US")
                ?? TranslationFactory.NewLanguageModel<QuestionAnswerLanguageModel>("en-US");
        }
    }

    public QuestionAnswerLanguageModel SpanishLanguage
    {
        get
        {
            return Languages.FirstOrDefault(x => x.CultureInfoK == "es-US")
                ?? TranslationFactory.NewLanguageModel<QuestionAnswerLanguageModel>("es-US");
        }
    }
    public string EnglishQuestion => EnglishLanguage?.TranslationQuestionData?.Value ?? "";
    public string EnglishAnswer => EnglishLanguage?.TranslationAnswerData?.Value ?? "";
    /// <summary>
    /// Joins each link's tag English text with commas: the tags "Voting" and "Polls" give
    /// "Voting,Polls", and no links give an empty string. Each link needs QuestionAnswerTag loaded.
    /// </summary>
    public string EnglishTagsCsv
    {
        get
        {
            var tagTexts = QuestionAnswerTagLinks.Select(tagLink => tagLink.QuestionAnswerTag.EnglishText);
            return string.Join(",", tagTexts);
        }
    }

    /// <summary>
    /// This check ignores case, unlike the lookups: "ES-us" selects Spanish, and anything else
    /// gives English.
    /// </summary>
    public string Question(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.TranslationQuestionData?.Value ?? "";
        }

        return EnglishLanguage?.TranslationQuestionData?.Value ?? "";
    }

    public string Answer(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.TranslationAnswerData?.Value ?? "";
        }

        return EnglishLanguage?.TranslationAnswerData?.Value ?? "";
    }

    public List<QuestionAnswerTagQuestionAnswerLink> QuestionAnswerTagLinks { get; set; } = new List<QuestionAnswerTagQuestionAnswerLink>();
}
