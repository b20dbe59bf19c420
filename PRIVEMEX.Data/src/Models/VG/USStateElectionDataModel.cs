/*
 * Models a state's election settings in English and Spanish. The base class holds the state key,
 * the five coverage flags and a translation list, and it picks a language entry by culture.
 * USStateElectionDataModel adds the nullable primary, general, runoff and filing dates.
 * USStateElectionDataLiteModel adds nothing and carries only the base fields.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace PRIVEMEX.Data.Models.VG
{
    public class USStateElectionDataBaseModel
    {
        public List<USStateElectionDataLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<USStateElectionDataLanguageModel>();
        /// <summary>
        /// Culture keys are compared in lower case, so "EN" and "en" both match. When no entry
        /// matches, a fresh model for that culture is returned, and it is not added to Languages.
        /// </summary>
        public USStateElectionDataLanguageModel EnglishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == Libs.Constants.CultureInfoKs.English.ToLower()) ?? TranslationFactory.NewLanguageModel<USStateElectionDataLanguageModel>(Libs.Constants.CultureInfoKs.English);
        public USStateElectionDataLanguageModel SpanishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == Libs.Constants.CultureInfoKs.Spanish.ToLower()) ?? TranslationFactory.NewLanguageModel<USStateElectionDataLanguageModel>(Libs.Constants.CultureInfoKs.Spanish);

        public string StateCoverageBlurb(string cultureInfoK)
        {
            // Any culture other than Spanish, including an unknown one, gets the English text. A
            // null blurb text yields an empty string, and a null cultureInfoK throws.
            return cultureInfoK.ToLower() == Libs.Constants.CultureInfoKs.Spanish.ToLower() ? SpanishLanguage?.StateCoverageBlurbText ?? "" : EnglishLanguage?.StateCoverageBlurbText ?? "";
        }

        [Key]
        public int StateElectionDataK { get; set; }
        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string StateK { get; set; }
        public bool DoCoverFederalRaces { get; set; }
        public bool DoCoverStatewideRaces { get; set; }
        public bool DoCoverStateLegislatureRaces { get; set; }
        public bool DoCoverLocalRaces { get; set; }
        public bool DoCoverSchoolBoardRaces { get; set; }

    }

    public class USStateElectionDataModel : USStateElectionDataBaseModel
    {
        /// <summary>
        /// Every date is nullable, so a state with no scheduled primary, runoff or filing window
        /// leaves those dates null.
        /// </summary>
        public DateTime? PrimaryDate { get; set; }
        public DateTime? CandidateFilingStart { get; set; }
        public DateTime? CandidateFilingEnd { get; set; }
        public DateTime? MailBallotsAvailable { get; set; }
        public DateTime? PrimaryEarlyVotingStart { get; set; }
        public DateTime? PrimaryEarlyVotingEnd { get; set; }
        public DateTime? PrimaryVoterRegistrationEnd { get; set; }
        public DateTime? GenElectionDate { get; set; }
        public DateTime? GenEarlyVotingStart { get; set; }
        public DateTime? GenEarlyVotingEnd { get; set; }
        public DateTime? GenVoterRegistrationEnd { get; set; }
        public DateTime? RepPresPrimaryDate { get; set; }
        public DateTime? DemPresPrimaryDate { get; set; }
        public DateTime? GenRunoffDate { get; set; }
        public DateTime? PrimaryEstVgReleaseDate { get; set; }
        public DateTime? GenEstVgReleaseDate { get; set; }
        public DateTime? PrimaryRunoffDate { get; set; }
    }

    public class USStateElectionDataLiteModel : USStateElectionDataBaseModel
    { }
}
