/*
 * Holds one election for editing and display: type, state, dates, description, publishing and
 * survey options, and related party, state, type and per-culture translation rows. Validation
 * attributes supply the form error messages, and ShortText is capped at 500 characters and shown
 * as Description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PRIVEMEX.Data.Models.VG {
    public class ElectionModel {
        [Required(ErrorMessage = "Please select an Election Type.")]
        public string ElecTypeK { get; set; }

        [Required(ErrorMessage = "Please select a State or Presidential.")]
        public string StateK { get; set; }

        [Required(ErrorMessage = "Please set the Election Date.")]
        public DateTime ElecDay { get; set; }

        [Required(ErrorMessage = "Please enter a description for the election.")]
        [StringLength(500, ErrorMessage = "Please adjust the description to be less than 500 characters.")]
        [DisplayName("Description")]
        public string ShortText { get; set; }

        public DateTime SurveyCloses { get; set; }
        public DateTime EstimPublicOn { get; set; }
        public string PublishPartyK { get; set; }
        public bool PublishUncontested { get; set; }
        public bool SuggestCanSurveyInv { get; set; }
        public bool ShowPres { get; set; }
        public int? IncludePresElecK { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Starts at -1 on a new instance, so a model that was never loaded can be told apart from
        /// a stored election.
        /// </summary>
        public int ElecK { get; set; } = -1;
        public bool IsSpecial { get; set; }
        public DateTime? DisplayUntilDate { get; set; }

        public ElectionTypeModel ElectionType { get; set; }

        public ICollection<ElectionLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<ElectionLanguageModel>();

        public ElectionLanguageModel EnglishLanguage
        {
            // When no row matches en-US, a fresh model from TranslationFactory is returned and not
            // added to Languages, so edits to it stay off the collection.
            get { return Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<ElectionLanguageModel>("en-US"); }
        }

        public ElectionLanguageModel SpanishLanguage
        {
            get { return Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<ElectionLanguageModel>("es-US"); }
        }

        public PoliticalPartyModel PoliticalParty { get; set; }
        public USStateModel USState { get; set; }

        /// <summary>
        /// Example: "(PAST) General Runoff Election" loses "(PAST) " and " Election" to give
        /// "General Runoff", then everything up to the first space is cut, giving "Runoff". The
        /// case-insensitive replacements drop every occurrence. Text with no space is kept whole,
        /// since IndexOf returns -1 and Remove(0, 0) removes nothing.
        /// </summary>
        public string ShortName
        {
            get
            {
                if (string.IsNullOrEmpty(Text)) {
                    return "";
                } else {
                    string s1 = Text.Replace("(PAST) ", "", StringComparison.InvariantCultureIgnoreCase);
                    s1 = s1.Replace(" Election", "", StringComparison.InvariantCultureIgnoreCase);
                    s1 = s1.Replace(" Open", "", StringComparison.InvariantCultureIgnoreCase);
                    return s1.Remove(0, s1.IndexOf(' ') + 1);
                }
            }
        }
    }
}
