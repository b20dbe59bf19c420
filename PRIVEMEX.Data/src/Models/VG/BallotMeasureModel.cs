/*
 * Entity for a ballot measure, combining stored columns with computed helpers for translated text,
 * grading and district naming. Text lookups go through Languages. EnglishLanguage or
 * SpanishLanguage selects the row by case-insensitive culture and falls back to a new
 * TranslationFactory model. Each getter then returns one TranslationDataModel's value or an empty
 * string. SetGradeK maps a three-way ballot grade of -1, 0 or 1 onto the wider Grade enum,
 * GetGrade maps stored Grade values back to BallotMeasureGrade, and SetVotingDistrict derives the
 * district string from a state key.
 */
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Libs.Extensions;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG
{
    public class BallotMeasureModel
    {
        
        [Key]
        public int BallotMeasureK { get; set; }
        public int OfficeK { get; set; }
        /// <summary>
        /// Holds a single-character status code.
        /// </summary>
        [Required, StringLength(1), Unicode(false)]
        public string StatusCode { get; set; }
        [StringLength(100), Unicode(false)]
        public string VotingDistrict { get; set; }
        public int? GradeK { get; set; }
        public bool? IsReadyToPublish { get; set; }

        public string? Text { get; set; }

        #region computed
        public ICollection<BallotMeasureLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<BallotMeasureLanguageModel>();

        /// <summary>
        /// Convenience property for accessing the computed English language translation object.
        /// </summary>
        public BallotMeasureLanguageModel EnglishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureLanguageModel>("en-US");

        /// <summary>
        /// Convenience property for accessing the computed Spanish language translation object.
        /// </summary>
        public BallotMeasureLanguageModel SpanishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureLanguageModel>("es-US");

        /// <summary>
        /// These getters read only the English row, whatever culture the caller uses. The
        /// culture-taking methods below serve Spanish.
        /// </summary>
        public string? EnglishAlert => EnglishLanguage?.TranslationAlertData?.Value ?? "";
        public string? EnglishWhatItMeans => EnglishLanguage?.TranslationWhatItMeansData?.Value ?? "";
        public string? EnglishWhatItMeansAccept => EnglishLanguage?.TranslationWhatItMeansAcceptData?.Value ?? "";
        public string? EnglishWhatItMeansReject => EnglishLanguage?.TranslationWhatItMeansRejectData?.Value ?? "";
        public string? EnglishBallotLanguage => EnglishLanguage?.TranslationBallotLanguageData?.Value ?? "";
        public string? EnglishTermForAccept => EnglishLanguage?.TranslationTermForAcceptData?.Value ?? "";
        public string? EnglishTermForReject => EnglishLanguage?.TranslationTermForRejectData?.Value ?? "";

        /// <summary>
        /// All seven methods follow one pattern. "es-US" in any letter case selects the Spanish
        /// row, and any other value, such as "fr-FR", selects English. A missing data object or
        /// null value gives an empty string. A null cultureInfoK throws from ToLower.
        /// </summary>
        public string BallotMeasureAlert(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage?.TranslationAlertData?.Value ?? "";
            }

            return EnglishLanguage?.TranslationAlertData?.Value ?? "";
        }
        public string BallotLanguage(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage?.TranslationBallotLanguageData?.Value ?? "";
            }

            return EnglishLanguage?.TranslationBallotLanguageData?.Value ?? "";
        }
        public string WhatItMeans(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage?.TranslationWhatItMeansData?.Value ?? "";
            }

            return EnglishLanguage?.TranslationWhatItMeansData?.Value ?? "";
        }
        public string WhatItMeansAccept(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage?.TranslationWhatItMeansAcceptData?.Value ?? "";
            }

            return EnglishLanguage?.TranslationWhatItMeansAcceptData?.Value ?? "";
        }
        public string WhatItMeansReject(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage?.TranslationWhatItMeansRejectData?.Value ?? "";
            }

            return EnglishLanguage?.TranslationWhatItMeansRejectData?.Value ?? "";
        }
        public string TermForAccept(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage?.TranslationTermForAcceptData?.Value ?? "";
            }

            return EnglishLanguage?.TranslationTermForAcceptData?.Value ?? "";
        }
        public string TermForReject(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage?.TranslationTermForRejectData?.Value ?? "";
            }

            return EnglishLanguage?.TranslationTermForRejectData?.Value ?? "";
        }

        public bool StatusHasChanged { get; set; } = false;

        public List<BallotMeasureEndorserLinkModel>? BallotMeasureEndorserLinks { get; set; }
        public PoliticalOfficeModel? Office { get; set; }
        #endregion

        /// <summary>
        /// Maps -1 to Liberal, 1 to Conservative and 0 to Moderate. Null and any other number, for
        /// example 2, store Grade.NoGrade. GradeK always receives the int of a Grade enum value,
        /// not the raw input.
        /// </summary>
        public void SetGradeK(int? ballotMeasureGrade)
        {
            if (ballotMeasureGrade == null)
            {
                GradeK = (int)Grade.NoGrade;
                return;
            }

            switch (ballotMeasureGrade)
            {
                case -1:
                    GradeK = (int)Grade.Liberal;
                    break;
                case 1:
                    GradeK = (int)Grade.Conservative;
                    break;
                case 0:
                    GradeK = (int)Grade.Moderate;
                    break;
                default:
                    GradeK = (int)Grade.NoGrade;
                    break;
            }
        }

        /// <summary>
        /// Collapses the Grade values into three BallotMeasureGrade outcomes. For example,
        /// Grade.LeansLiberal gives Liberal and Grade.VerifiedConservative gives Conservative.
        /// Grade.Moderate gives NoGrade, so a 0 passed to SetGradeK reads back as NoGrade. A null
        /// GradeK reaches the discard arm and also gives NoGrade.
        /// </summary>
        public int? GetGrade()
        {
            return GradeK switch
            {
                (int)Grade.FarLeft or (int)Grade.VerifiedLiberal or (int)Grade.Liberal or (int)Grade.LiberalConditional or (int)Grade.LeansLiberal => (int)BallotMeasureGrade.Liberal,
                (int)Grade.Moderate => (int)BallotMeasureGrade.NoGrade,
                (int)Grade.LeansConservative or (int)Grade.ConservativeConditional or (int)Grade.Conservative or (int)Grade.VerifiedConservative => (int)BallotMeasureGrade.Conservative,
                (int)Grade.NoGrade or (int)Grade.FarRight or (int)Grade.Unclassifiable or (int)Grade.InsufficientInformation or (int)Grade.NotEvaluated or (int)Grade.Uncontested or (int)Grade.EvaluationInProgress => (int)BallotMeasureGrade.NoGrade, //just set to noGrade
                _ => (int)BallotMeasureGrade.NoGrade, //just set to noGrade
            };
        }

        /// <summary>
        /// Throws ArgumentException when the state key is null or empty, as tested by the
        /// IsNullOrEmpty extension. Otherwise it builds a VotingDistrictModel for that state with
        /// office type Proposition and copies its VotingDistrict string, so that model alone
        /// decides the district's format.
        /// </summary>
        public void SetVotingDistrict(string stateK)
        {
            if(stateK.IsNullOrEmpty())
            {
                throw new ArgumentException("The StateK is required to set the Voting district.");
            }

            var districtModel = new VotingDistrictModel
            {
                StateK = stateK,
                OfficeTypeK = OfficeType.Proposition
            };
            VotingDistrict = districtModel.VotingDistrict;
        }
    }
}
