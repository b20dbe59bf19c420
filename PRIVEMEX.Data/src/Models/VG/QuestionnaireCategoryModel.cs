using static PRIVEMEX.Data.Libs.DbEnums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// Monitor Voter Guide Questionnaire Categories
/// </summary>
public class QuestionnaireCategoryModel
{
    /// <summary>
    /// Gets or sets the pk of the category.
    /// </summary>
    public int CategoryK { get; set; }

    /// <summary>
    /// Gets or sets the core property, which is used in determining core question.
    /// </summary>
    public bool IsCore { get; set; }

    /// <summary>
    /// Sort order for display of Categories
    /// </summary>
    public int Seq { get; set; }

    public ICollection<QuestionnaireCategoryLanguageModel> Languages { get; set; }
        = TranslationFactory.NewLanguages<QuestionnaireCategoryLanguageModel>();

    /// <summary>
    /// Same fallback rule as the other language models: a missing culture row yields a new,
    /// unattached model.
    /// </summary>
    public QuestionnaireCategoryLanguageModel EnglishLanguage => Languages
           .FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower())
           ?? TranslationFactory.NewLanguageModel<QuestionnaireCategoryLanguageModel>("en-US");

    public QuestionnaireCategoryLanguageModel SpanishLanguage => Languages
           .FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower())
           ?? TranslationFactory.NewLanguageModel<QuestionnaireCategoryLanguageModel>("es-US");

    /// <summary>
    /// Returns "" when the English row or its translation data is missing.
    /// </summary>
    public string EnglishText => EnglishLanguage?.TranslationTextData?.Value ?? "";

    /// <summary>
    /// Unlike EnglishText, this reads TranslationTextData directly, so the translation row must be
    /// loaded.
    /// </summary>
    public string Text(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
            return SpanishLanguage.TranslationTextData.Value;
        else return EnglishLanguage.TranslationTextData.Value;
    }

    public string EnglishGroupHeading => GroupHeading("en-US");

    /// <summary>
    /// The sequence is zero-padded to 5 digits so headings sort as text in Seq order. Example: Seq
    /// 7 and "Economy" give "00007:Economy".
    /// </summary>
    public string GroupHeading(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
            return Seq.ToString().PadLeft(5, '0') + ":" + SpanishLanguage.Text;
        else return Seq.ToString().PadLeft(5, '0') + ":" + EnglishLanguage.Text;
    }

}
