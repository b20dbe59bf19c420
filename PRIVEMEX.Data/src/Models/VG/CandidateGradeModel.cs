/*
 * Holds one candidate grade with its score, sort position and per-culture translation rows that
 * supply its meaning and description texts. The English and Spanish lookups pick a row from
 * Languages by matching CultureInfoK to en-US or es-US without regard to case, and the text
 * accessors read translation values off the row picked.
 */
using System.Collections.Generic;
using System.Linq;

namespace PRIVEMEX.Data.Models.VG {
    public class CandidateGradeModel {
        public const int NullGradeK = 0;
        public int GradeK { get; set; }
        public string Text { get; set; }
        public int? Score { get; set; }
        public int SortOrder { get; set; }
        /// <summary>
        /// Initialized from TranslationFactory.NewLanguages when the model is constructed; each
        /// culture lookup below searches this collection.
        /// </summary>
        public ICollection<CandidateGradeLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<CandidateGradeLanguageModel>();

        public CandidateGradeLanguageModel EnglishLanguage
        {
            get
            {
                // Both sides are lowered, so a stored key such as EN-US still matches;
                // FirstOrDefault returns null when no row has this culture.
                return Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower());
            }
        }

        public CandidateGradeLanguageModel SpanishLanguage
        {
            get
            {
                return Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower());
            }
        }

        public string EnglishMeaning
        {
            // The null-conditional chain yields an empty string when the English row or its
            // meaning data is absent.
            get { return EnglishLanguage?.TranslationMeaningData?.Value ?? ""; }
        }

        public string EnglishJudicialMeaning
        {
            get { return EnglishLanguage?.TranslationJudicialMeaningData?.Value ?? ""; }
        }

        /// <summary>
        /// Only es-US, in any letter case, selects Spanish; any other culture, e.g. fr-FR, goes to
        /// the English row. The three methods below use the same rule.
        /// </summary>
        public string Meaning(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage.TranslationMeaningData.Value;
            }
            else
            {
                return EnglishLanguage.TranslationMeaningData.Value;
            }
        }
        public string Description(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage.TranslationDescriptionData.Value;
            }
            else
            {
                return EnglishLanguage.TranslationDescriptionData.Value;
            }
        }

        public string JudicialMeaning(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage.TranslationJudicialMeaningData.Value;
            }
            else
            {
                return EnglishLanguage.TranslationJudicialMeaningData.Value;
            }
        }
        public string JudicialDescription(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage.TranslationJudicialDescriptionData.Value;
            }
            else
            {
                return EnglishLanguage.TranslationJudicialDescriptionData.Value;
            }
        }
    }
}
