/*
 * A questionnaire question with defaults for a new row, per-culture text held in language rows,
 * and its category and answer type. Text lookups take the Spanish row for es-US and the English
 * row otherwise, falling back to a fresh model from TranslationFactory when no row matches.
 * IsAutoScored accepts a fixed set of special question keys and otherwise defers to
 * IsMultipleChoice, which reads the answer type's control type.
 */
using System.Collections.Generic;
using System.Linq;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Data.Models.VG
{
    public class QuestionnaireQuestionModel
    {
        public int QuesK { get; set; }
        public int CategoryK { get; set; }
        /// <summary>
        /// These defaults apply to a newly constructed question until stored values overwrite them.
        /// </summary>
        public int AnsTypeK { get; set; } = 2;
        public bool ScoreFirstHighest { get; set; } = true;
        public string ScoringGuidance { get; set; } = string.Empty;
        public int MaxAnsLength { get; set; } = 25;
        public bool AnsIsPublic { get; set; } = true;
        public int WeightK { get; set; } = 10;
        public bool IsOkForC3 { get; set; }
        public bool Hide { get; set; } = false;

        #region Language
        public ICollection<QuestionnaireQuestionLanguageModel> Languages { get; set; }
            = TranslationFactory.NewLanguages<QuestionnaireQuestionLanguageModel>();

        public QuestionnaireQuestionLanguageModel EnglishLanguage => Languages
               .FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower())
               ?? TranslationFactory.NewLanguageModel<QuestionnaireQuestionLanguageModel>("en-US");

        public QuestionnaireQuestionLanguageModel SpanishLanguage => Languages
               .FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower())
               ?? TranslationFactory.NewLanguageModel<QuestionnaireQuestionLanguageModel>("es-US");

        public string EnglishText => Text("en-US");

        public string Text(string cultureInfoK)
        {
            // Unlike the answer model, this reads TranslationTextData.Value with no null checks,
            // so the selected language row needs its translation data loaded.
            if (cultureInfoK.ToLower() == "es-US".ToLower())
                return SpanishLanguage.TranslationTextData.Value;
            else return EnglishLanguage.TranslationTextData.Value;
        }
        #endregion Language

        public QuestionnaireCategoryModel Category { get; set; }

        /// <summary>
        /// This is always the English category text, and it is empty when no category is loaded.
        /// </summary>
        public string CategoryName => Category?.EnglishText ?? string.Empty;
        public QuestionnaireAnswerTypeModel AnswerType { get; set; }

        /// <summary>
        /// Checks to see whether question is in the auto-scored categoryz
        /// </summary>
        /// <returns>True if the question is in the auto-scored category</returns>
        public bool IsAutoScored()
        {
            // These special question keys count as auto-scored whatever their answer type.
            if (QuesK is (int)QuesT.RecordVoteRatings or (int)QuesT.DonFromCan or (int)QuesT.DonToCan or (int)QuesT.DonFromCanToLegislators
                or (int)QuesT.DonToCanFromLegislators or (int)QuesT.Endorsements)
                return true;
            return IsMultipleChoice();
        }

        /// <summary>
        /// Checks whether the questions is of the type multiple choice
        /// </summary>
        /// <returns></returns>
        public bool IsMultipleChoice()
        { 
            // Keys from 1 up to just below MinRealQuesK are never multiple choice, even with an
            // answer type attached; zero and negative keys still go on to the control type check.
            if (this.QuesK < (int)QuesT.MinRealQuesK && this.QuesK > 0)
                return false;
            // Needs both AnswerType and its ControlType loaded; a missing navigation yields false
            // rather than an error.
            return this.AnswerType?.ControlType != null && this.AnswerType.ControlType.IsList;
        }
    }
}
