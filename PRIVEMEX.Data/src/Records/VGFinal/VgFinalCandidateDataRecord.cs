using System.Text.Json;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models;

namespace PRIVEMEX.Data.Records.VGFinal;

/// <summary>
/// Derived members below read the string fields directly, so most of them expect those fields to be
/// non-null when read.
/// </summary>
public record VgFinalCandidateDataRecord
{
    /// <summary>
    /// ElecK, RaceK, PrimaryPartyK and CanK together identify the election, race, primary party and
    /// candidate this guide row belongs to.
    /// </summary>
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
    /// <summary>
    /// Donation amounts are whole integers and feed GiftTotal and the percentage members.
    /// </summary>
    public int DonFrCons { get; set; }
    public string DonFrConsDet { get; set; }
    public int DonFrLib { get; set; }
    public string DonFrLibDet { get; set; }
    public int DonToCons { get; set; }
    public string DonToConsDet { get; set; }
    public int DonToLib { get; set; }
    public string DonToLibDet { get; set; }
    /// <summary>
    /// Each endorsement field holds one endorsement per line; blank lines are ignored when
    /// counting.
    /// </summary>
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
    /// <summary>
    /// Blurb text shown with the candidate's questionnaire.
    /// </summary>
    public string QuestionnaireBlurb { get; set; }

    /// <summary>
    ///     Returns the number of conservative endorsements.
    /// </summary>
    public int EndorseConsCount => EndorseCons.Split('\r', '\n').ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();

    /// <summary>
    ///     Returns the number of liberal endorsements.
    /// </summary>
    public int EndorseLibCount => EndorseLib.Split('\r', '\n').ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();

    /// <summary>
    ///     Returns the number of other endorsements.
    /// </summary>
    public int EndorseOtherCount => EndorseOther.Split('\r', '\n').ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();

    /// <summary>
    ///     Returns the number of endorsements from candidates.
    /// </summary>
    public int EndorseFrCanCount => EndorseFrCan.Split('\r', '\n').ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();

    /// <summary>
    ///     Returns the total number of endorsements.
    /// </summary>
    public int EndorseCount => EndorseConsCount + EndorseLibCount + EndorseOtherCount + EndorseFrCanCount;

    /// <summary>
    ///     Returns the total of all donations from and to both sides.
    /// </summary>
    public int GiftTotal => DonFrCons + DonToCons + DonFrLib + DonToLib;

    /// <summary>
    ///     Returns the conservative share of all donations, in percent.
    /// </summary>
    public int GiftPctCons => GiftTotal != 0 ? ((DonFrCons + DonToCons) * 100) / GiftTotal : 0;

    /// <summary>
    ///     Returns the liberal share of all donations, in percent.
    /// </summary>
    public int GiftPctLib => 100 - GiftPctCons;

    /// <summary>
    /// Deserializes on every access and returns a fresh list, and the list is empty when no JSON is
    /// stored; HaveLegacyFinSourceDocs reads this property, so each check parses again.
    /// </summary>
    public List<PublishedNote> LegacyFinancialSourceDocuments
    {
        get
        {
            return new PublishedNotes(LegacyFinSrcDocJson);
        }
    }

    /// <summary>
    /// Like LegacyFinancialSourceDocuments, this parses the stored JSON on each read and yields an
    /// empty list when the field is null or blank.
    /// </summary>
    public List<PublishedNote> LegacyOtherInformationNotes
    {
        get
        {
            return new PublishedNotes(LegacyInfoOtherSrcNotesJson);
        }
    }

    /// <summary>
    ///     Determines if a candidate should see any endorsements for markup.
    /// </summary>
    public bool HaveEndorsements => EndorseCount > 0;

    /// <summary>
    ///     Determines if a candidate has any donations.
    /// </summary>
    public bool HaveGifts => GiftTotal > 0;

    /// <summary>
    ///     Determines if a candidate has any scorecard details.
    /// </summary>
    public bool HaveScorecards => VoteRatConsDet.Length > 0 | VoteRatLibDet.Length > 0;

    /// <summary>
    ///     Determines if a candidate has any legacy financial source documents.
    /// </summary>
    public bool HaveLegacyFinSourceDocs => LegacyFinancialSourceDocuments.Count > 0;

    /// <summary>
    ///     Determines if a candidate has any legacy information from other sources.
    /// </summary>
    public bool HaveLegacyInfoOtherSources => LegacyInfoOtherSrc.Length > 0 || LegacyOtherInformationNotes.Count > 0;

    /// <summary>
    /// True only when the answer text is non-empty and at least one answer line lacks "did not
    /// answer" in any letter case, so a questionnaire made up entirely of skipped answers is
    /// hidden.
    /// </summary>
    public bool HaveLegacyQuestionnaire
    {
        get
        {
            if (LegacySurvAns.Length < 1)
                return false;

            foreach (var answer in LegacyAnswers.ToList())
            {
                if (!answer.ToLower().Contains("did not answer"))
                    return true;
            }

            return false;
        }
    }

    /// <summary>
    /// The legacy survey fields are split only on '\r', so the arrays line up by index when each
    /// field stores one entry per carriage-return-separated line; any '\n' stays inside the
    /// entries.
    /// </summary>
    public string[] LegacyQuestions => LegacySurvQues.Split('\r');
    public string[] LegacyAnswerIndexs => LegacySurvAgreeDis.Split('\r');
    public string[] LegacyAnswers => LegacySurvAns.Split('\r');
    public string[] LegacyNotes => LegacySurvNotes.Split('\r');
    public string[] LegacySources => LegacySurvSources.Split('\r');
    public string[] LegacyCategories => LegacySurvCat.Split('\r');

    /// <summary>
    /// Returns a single empty entry when no notes JSON is stored, so callers always get an array
    /// with at least one element.
    /// </summary>
    public string[] LegacyNotesJson
    {
        get { return LegacySurvNotesJson?.Split('\r') ?? new[] {""}; }
    }

}
