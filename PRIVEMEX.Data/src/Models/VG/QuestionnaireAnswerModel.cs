/*
 * Holds one answer, keyed by CanK and QuesK, whose answer text lives in per-culture language rows
 * rather than on the answer itself. The English and Spanish accessors pick the matching row from
 * Languages by comparing culture keys case-insensitively. When no row matches, they fall back to a
 * fresh model from TranslationFactory. Because the language model's AnsText guards every null,
 * text reads give an empty string instead of failing when a translation is missing.
 */
using PRIVEMEX.Data.Libs.Extensions;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PRIVEMEX.Data.Models.VG
{
    public class QuestionnaireAnswerModel
    {
        [Key]
        public int AnsK { get; set; }
        public int CanK { get; set; }
        public int QuesK { get; set; }
        public byte AnsIndex { get; set; }
        public int AnsCheckMask { get; set; }
        [Required]
        [StringLength(5000)]
        [Unicode(false)]
        public string StaffSources { get; set; }

        #region Language
        public List<QuestionnaireAnswerLanguageModel> Languages { get; set; }
            = TranslationFactory.NewLanguages<QuestionnaireAnswerLanguageModel>();

        public QuestionnaireAnswerLanguageModel EnglishLanguage => Languages
               .FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower())
               ?? TranslationFactory.NewLanguageModel<QuestionnaireAnswerLanguageModel>("en-US");

        public QuestionnaireAnswerLanguageModel SpanishLanguage => Languages
               .FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower())
               ?? TranslationFactory.NewLanguageModel<QuestionnaireAnswerLanguageModel>("es-US");

        /// <summary>
        /// Convenient method to grab texts for logs and auto scoring.
        /// </summary>
        public string EnglishAnsText => EnglishLanguage?.AnsText ?? "";

        /// <summary>
        /// Get Answer Text based on culture.
        /// </summary>
        public string AnsText(string cultureInfoK)
        {
            // Only es-US, compared case-insensitively, selects Spanish; every other culture falls
            // back to English.
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage?.AnsText ?? "";
            }
            else return EnglishLanguage?.AnsText ?? "";
        }
        #endregion Language

        /// <summary>
        /// An answer counts as unanswered when its English text is empty, whatever the Spanish row
        /// holds.
        /// </summary>
        public bool IsUnanswered => EnglishAnsText.IsNullOrEmpty();
    }
}
