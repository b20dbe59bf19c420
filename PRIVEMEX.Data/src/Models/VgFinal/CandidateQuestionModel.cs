/*
 * Represents a candidate's answer to one questionnaire question in an election, tied back to the
 * source survey, question and category, with attached notes and per-culture text rows.
 * EnglishLanguage and SpanishLanguage find the matching row in Languages by case-insensitive
 * culture code, or fall back to a new model from TranslationFactory. The English*, Spanish* and
 * *Text members read Question, Answer and Annotations through those two properties and turn null
 * into an empty string. The plain Question, Answer and Annotations properties are separate
 * settable values that these helpers do not read.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class CandidateQuestionModel
    {
        [Key]
        public int CanQuestK { get; set; }
        public int ElecK { get; set; }

        /// <summary>
        /// Race key will denote item made in the course of processing a (primary) race
        /// default to 0 for items such as interview notes, etc
        /// </summary>
        public int RaceK { get; set; }

        [Required][Unicode(false)][StringLength(20)]
        public string PrimaryPartyK { get; set; } = null!;
        public int CanK { get; set; }
        public int OriginalSurveyK { get; set; }
        public int OriginalQuesK { get; set; }
        public int OriginalCategoryK { get; set; }
        public int? AnswerIndex { get; set; }
        public int? AnswerTypeCount { get; set; }
        public bool? ScoreFirstHighest { get; set; }

        public Models.VG.QuestionnaireCategoryModel? Category { get; set; }

        /// <summary>
        /// The list starts empty, so NoteCount returns 0 for a new question.
        /// </summary>
        public List<CandidateQuestionNoteModel> QuestionNotes { get; set; } = new List<CandidateQuestionNoteModel>();

        public CandidateQuestionLanguageModel EnglishLanguage =>
            this.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<CandidateQuestionLanguageModel>("en-US");

        public CandidateQuestionLanguageModel SpanishLanguage =>
            this.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<CandidateQuestionLanguageModel>("es-US");

        /// <summary>
        /// These values are kept apart from the translated rows; QuestionText, EnglishQuestion and
        /// the similar members never read them.
        /// </summary>
        public string? Question { get; set; } = null;

        public string? Answer { get; set; } = null;

        public string? Annotations { get; set; } = null;

        #region English
        public string EnglishQuestion => this.EnglishLanguage?.Question ?? "";
        public string EnglishAnswer => this.EnglishLanguage?.Answer ?? "";
        public string EnglishAnnotations => this.EnglishLanguage?.Annotations ?? "";

        #endregion

        public string SpanishQuestion => this.SpanishLanguage?.Question ?? "";
        public string SpanishAnswer => this.SpanishLanguage?.Answer ?? "";
        public string SpanishAnnotations => this.SpanishLanguage?.Annotations ?? "";

        /// <summary>
        /// Only a case-insensitive es-US picks Spanish, and every other culture, such as en-GB,
        /// falls to English. AnswerText and AnnotationsText below follow the same rule.
        /// </summary>
        public string QuestionText(string cultureInfoK)
        {
            return cultureInfoK.ToLower() == "es-US".ToLower() ?
            this.SpanishLanguage?.Question ?? "" :
            this.EnglishLanguage?.Question ?? "";

        }
        public string AnswerText(string cultureInfoK)
        {
            return cultureInfoK.ToLower() == "es-US".ToLower() ?
            this.SpanishLanguage?.Answer ?? "" :
            this.EnglishLanguage?.Answer ?? "";
        }

        public string AnnotationsText(string cultureInfoK)
        {
            return cultureInfoK.ToLower() == "es-US".ToLower() ?
            this.SpanishLanguage?.Annotations ?? "" :
            this.EnglishLanguage?.Annotations ?? "";
        }

        /// <summary>
        /// Counts QuestionNotes with LINQ Count(). A list set to null yields 0 instead of throwing.
        /// </summary>
        public int NoteCount
        {
            get
            {
                if (this.QuestionNotes != null)
                {
                    return this.QuestionNotes.Count();
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// EnglishLanguage and SpanishLanguage call FirstOrDefault on this list without a null
        /// check, so it must stay non-null.
        /// </summary>
        public List<CandidateQuestionLanguageModel> Languages { get; set; } =
            TranslationFactory.NewLanguages<CandidateQuestionLanguageModel>();
    }
}
