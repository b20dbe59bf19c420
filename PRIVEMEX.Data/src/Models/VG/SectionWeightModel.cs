/*
 * Weight row keyed by question key. It gives that question's share of the total and
 * culture-specific texts drawn from its language entries.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

public class SectionWeightModel
{
	[Key]
	public int QuesK { get; set; }
	public int WeightK { get; set; }
	public double PercentOfTotal { get; set; }
	public ICollection<QuestionnaireQuestionLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<QuestionnaireQuestionLanguageModel>();
	/// <summary>
	/// Culture matching ignores case. If no entry matches, the getter returns a new en-US model
	/// from the factory and does not add it to Languages.
	/// </summary>
	public QuestionnaireQuestionLanguageModel EnglishLanguage => Languages
		.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower())
			?? TranslationFactory.NewLanguageModel<QuestionnaireQuestionLanguageModel>("en-US");
	public QuestionnaireQuestionLanguageModel SpanishLanguage => Languages
		.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower())
			?? TranslationFactory.NewLanguageModel<QuestionnaireQuestionLanguageModel>("es-US");
	public string EnglishText => Text("en-US");
	/// <summary>
	/// Only es-US, in any case, picks Spanish. Every other culture, such as fr-FR, falls back to
	/// the English text.
	/// </summary>
	public string Text(string cultureInfoK)
	{
		if (cultureInfoK.ToLower() == "es-US".ToLower())
			return SpanishLanguage.TranslationTextData.Value;

		return EnglishLanguage.TranslationTextData.Value;
	}
}
