/*
 * Holds a candidate's rating, donation, endorsement, survey and background data, mostly as raw
 * strings and numbers, and derives counts, percentages and presence flags from them on every read.
 * Endorsement columns are newline-separated lists, and legacy survey columns are
 * carriage-return-separated lists. Two legacy columns hold JSON that PublishedNotes turns into
 * note lists. Nothing is cached, so each Have* property recomputes its inputs, including
 * re-parsing JSON.
 */
using System.Text.Json;
using PRIVEMEX.Data.Libs.Extensions;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class CandidateDataModel
    {
        public int ElecK { get; set; }

        public int RaceK { get; set; }

        public string PrimaryPartyK { get; set; }

        public int CanK { get; set; }

        public byte? VoteRatCons { get; set; }

        public string VoteRatConsDet { get; set; }

        public byte? VoteRatLib { get; set; }

        public string VoteRatLibDet { get; set; }

        public byte? VvrFrCons { get; set; }

        public byte? VvrFrLib { get; set; }

        public byte? VvrToCons { get; set; }

        public byte? VvrToLib { get; set; }

        public int DonFrCons { get; set; }

        public string DonFrConsDet { get; set; }

        public int DonFrLib { get; set; }

        public string DonFrLibDet { get; set; }

        public int DonToCons { get; set; }

        public string DonToConsDet { get; set; }

        public int DonToLib { get; set; }

        public string DonToLibDet { get; set; }

        public string EndorseCons { get; set; }

        public string EndorseOther { get; set; }

        public string EndorseLib { get; set; }

        public string EndorseFrCan { get; set; }

        public string LegacyInfoOtherSrc { get; set; }

        public string LegacySurvQues { get; set; }

        public string LegacySurvCat { get; set; }

        public string LegacySurvAgreeDis { get; set; }

        public string LegacySurvAns { get; set; }

        public string LegacySurvNotes { get; set; }

        public string LegacySurvSources { get; set; }

        public string InfoOtherSrc { get; set; }

        public string SurvQues { get; set; }

        public string SurvCat { get; set; }

        public string SurvAgreeDis { get; set; }

        public string SurvAns { get; set; }

        public string SurvNotes { get; set; }

        public string SurvSources { get; set; }

        public string BgEduc { get; set; }

        public string BgVocation { get; set; }

        public string BgAffilOrgs { get; set; }

        public string BgPolHeld { get; set; }

        public string BgPolSought { get; set; }

        public string VvrFrConsDet { get; set; }

        public string VvrFrLibDet { get; set; }

        public string VvrToConsDet { get; set; }

        public string VvrToLibDet { get; set; }

        public bool? ShowSurveyDisclaimer { get; set; }

        public bool? ShowEndorDisclaimer { get; set; }

        public string LegacyInfoOtherSrcNotesJson { get; set; }

        public string LegacySurvNotesJson { get; set; }

        public string LegacyFinSrcDocJson { get; set; }

        public string QuestionnaireBlurb { get; set; }

        /// <summary>
        /// Splits on both CR and LF and drops blank pieces, so "A\r\nB\r\n" counts 2, not 4.
        /// EndorseCons must be non-null. The three counts below use the same rule.
        /// </summary>
        public int EndorseConsCount => EndorseCons.Split('\r', '\n').ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();

        public int EndorseLibCount => EndorseLib.Split('\r', '\n').ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();

        public int EndorseOtherCount => EndorseOther.Split('\r', '\n').ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();

        public int EndorseFrCanCount => EndorseFrCan.Split('\r', '\n').ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();

        public int EndorseCount => EndorseConsCount + EndorseLibCount + EndorseOtherCount + EndorseFrCanCount;

        public int GiftTotal => DonFrCons + DonToCons + DonFrLib + DonToLib;

        /// <summary>
        /// Integer division truncates: 3 of 7 donations gives 300 / 7 = 42, leaving GiftPctLib at
        /// 58. With no donations the share is 0.
        /// </summary>
        public int GiftPctCons => GiftTotal != 0 ? ((DonFrCons + DonToCons) * 100) / GiftTotal : 0;

        /// <summary>
        /// Derived as the remainder, so the two shares always sum to 100; with a GiftTotal of 0
        /// this gives 100.
        /// </summary>
        public int GiftPctLib => 100 - GiftPctCons;

        /// <summary>
        /// A null or blank column yields an empty list; otherwise the JSON must hold a list, or
        /// deserializing throws.
        /// </summary>
        public List<PublishedNote> LegacyFinancialSourceDocuments => new PublishedNotes(LegacyFinSrcDocJson);

        /// <summary>
        /// Parsed from LegacyInfoOtherSrcNotesJson by the same PublishedNotes rules as the
        /// financial documents above, afresh on each read.
        /// </summary>
        public List<PublishedNote> LegacyOtherInformationNotes => new PublishedNotes(LegacyInfoOtherSrcNotesJson);

        public bool HaveEndorsements => EndorseCount > 0;

        public bool HaveGifts => GiftTotal > 0;

        /// <summary>
        /// Both detail strings must be non-null, because the non-short-circuit | evaluates both
        /// lengths.
        /// </summary>
        public bool HaveScorecards => VoteRatConsDet.Length > 0 | VoteRatLibDet.Length > 0;

        public bool HaveLegacyFinSourceDocs => LegacyFinancialSourceDocuments.Count > 0;

        /// <summary>
        /// LegacyInfoOtherSrc must be non-null; the JSON is parsed only when that text is empty.
        /// </summary>
        public bool HaveLegacyInfoOtherSources => LegacyInfoOtherSrc.Length > 0 || LegacyOtherInformationNotes.Count > 0;

        /// <summary>
        /// True once any carriage-return-separated answer lacks the phrase "did not answer" in any
        /// letter case. For example, "Did Not Answer\rYes" is true through "Yes". An empty answer
        /// column returns false before any splitting.
        /// </summary>
        public bool HaveLegacyQuestionnaireAnswers
        {
            get
            {
                if (LegacySurvAns.Length < 1)
                {
                    return false;
                }

                foreach (var answer in LegacyAnswers.ToList())
                {
                    if (!answer.ToLower().Contains("did not answer"))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool HaveLegacyQuestionnaireQuestions
        {
            get
            {
                // Gated on the answer column, not the question column, so questions count only
                // when answers exist.
                if (LegacySurvAns.Length < 1)
                {
                    return false;
                }

                return LegacyQuestions.Any();
            }
        }

        /// <summary>
        /// These splitters treat null as "" and split only on CR, so each returns at least one
        /// element; a null column gives a single empty element.
        /// </summary>
        public string[] LegacyQuestions => (LegacySurvQues ?? "").Split('\r');

        public string[] LegacyAnswerIndexs => (LegacySurvAgreeDis ?? "").Split('\r');

        public string[] LegacyAnswers => (LegacySurvAns ?? "").Split('\r');

        public string[] LegacyNotes => (LegacySurvNotes ?? "").Split('\r');

        public string[] LegacySources => (LegacySurvSources ?? "").Split('\r');

        public string[] LegacyCategories => (LegacySurvCat ?? "").Split('\r');

        /// <summary>
        /// Matches the shape of its siblings: a null column yields one empty element instead of an
        /// empty array.
        /// </summary>
        public string[] LegacyNotesJson => LegacySurvNotesJson != null ? LegacySurvNotesJson.Split('\r') : new[] { "" };
    }
}
