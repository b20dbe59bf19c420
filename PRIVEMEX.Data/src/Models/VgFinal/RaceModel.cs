/*
 * Race record extending PriveMexFinalRaceRecord with office, district, alert and publishing
 * fields, plus language rows for each culture. District text comes in through DistrictValue, whose
 * setter splits it into the numeric District and the string DistrictSuffix. SetVotingDistrict
 * reads whatever DistrictValue holds when it is called. The alert methods pick the es-US or en-US
 * language row and fall back as noted on each.
 */
#nullable disable
 
using PRIVEMEX.Data.Interfaces.VgFinal;
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.Interfaces;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using static PRIVEMEX.Data.Models.TranslationFactory;

namespace PRIVEMEX.Data.Models.VgFinal;

public class RaceModel : PriveMexFinalRaceRecord
{
    public int ElecK { get; set; }

    public int RaceK { get; set; }

    public string PrimaryPartyK { get; set; }

    public int OfficeLevelK { get; set; }

    public byte OfficeSeqK { get; set; }

    public int OfficeTypeK { get; set; }

    public int District { get; set; }

    public string DistrictSuffix { get; set; }

    public byte Place { get; set; }

    public byte NumInRace { get; set; }

    public string Text { get; set; }

    public string LocMatchCode { get; set; }

    public string LocDistTypeK { get; set; }

    public bool DisplayJudicialRating { get; set; }

    [StringLength(100)]
    [Unicode(false)]
    public string VotingDistrict { get; set; }

    public string RaceAlert { get; set; }

    public string OfficeLevelAlert { get; set; }

    [Required]
    public bool IsReadyToPublish { get; set; }

    public bool ShowRunningMates { get; set; }

    public string RunningMateRaceName { get; set; }

    public List<RaceLanguageModel> Languages { get; set; } = NewLanguages<RaceLanguageModel>();

    public ElectionModel Election { get; set; }

    /// <summary>
    /// [JsonIgnore] leaves OfficeType out of System.Text.Json serialization.
    /// </summary>
    [JsonIgnore]
    public PriveMexFinalOfficeTypeRecord OfficeType { get; set; }

    /// <summary>
    /// The en-US row is searched on every access, matching CultureInfoK with case ignored through
    /// ToLower on both sides. If no row matches, it returns a new model from NewLanguageModel that
    /// is not added to Languages, so edits to it are lost. A row with a null CultureInfoK throws.
    /// </summary>
    public RaceLanguageModel EnglishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? NewLanguageModel<RaceLanguageModel>("en-US");

    /// <summary>
    /// Same lookup for es-US.
    /// </summary>
    public RaceLanguageModel SpanishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? NewLanguageModel<RaceLanguageModel>("es-US");

    /// <summary>
    /// For es-US in any case, returns the Spanish RaceAlert, or "" when that is null, and never the
    /// race's own RaceAlert. For any other culture, returns the English RaceAlert and falls back to
    /// this race's RaceAlert only when that is null. A null cultureInfoK throws.
    /// </summary>
    public string RaceAlertText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
            return SpanishLanguage?.RaceAlert ?? "";
        return EnglishLanguage?.RaceAlert ?? RaceAlert;
    }

    /// <summary>
    /// Same culture choice and fallbacks as RaceAlertText, applied to OfficeLevelAlert.
    /// </summary>
    public string OfficeLevelAlertText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
            return SpanishLanguage?.OfficeLevelAlert ?? "";
        return EnglishLanguage?.OfficeLevelAlert ?? OfficeLevelAlert;
    }

    public PoliticalOfficeLevelModel PoliticalOfficeLevel { get; set; }


    /// <summary>
    /// Throws ArgumentException when stateK.IsNullOrEmpty() is true. Otherwise it builds a
    /// VotingDistrictModel from stateK, officeTypeK and the current DistrictValue, and copies that
    /// model's VotingDistrict string onto this race.
    /// </summary>
    public void SetVotingDistrict(string stateK, Libs.DbEnums.OfficeType officeTypeK)
    {
        if (stateK.IsNullOrEmpty())
            throw new ArgumentException($"The StateK is required to set the Voting district.");

        VotingDistrictModel votingDistrictModel = new VotingDistrictModel
        {
            StateK = stateK,
            OfficeTypeK = officeTypeK,
            DistrictValue = this.DistrictValue
        };

        this.VotingDistrict = votingDistrictModel.VotingDistrict;
    }

    /// <summary>
    /// Backs DistrictValue and keeps the text as given, spaces included, except in the suffix-only
    /// case below.
    /// </summary>
    private string _district;
    /// <summary>
    /// Setting this keeps District and DistrictSuffix in step: "12A" gives 12 and "A", " 7 " gives
    /// 7 and "", and "AL" gives 0 and "AL". Setting District or DistrictSuffix directly does not
    /// change this text.
    /// </summary>
    public string DistrictValue
    {
        get => _district;
        set
        {
            _district = value;

            // Null or empty resets both parts; whitespace-only text passes this check but parses
            // to 0 and "".
            if (string.IsNullOrEmpty(value))
            {
                District = 0;
                DistrictSuffix = "";
                return;
            }

            District = GetIntHead(value);
            DistrictSuffix = GetStringTail(value);

            // E.g. " B" is stored as "B", and "0A" as "A", since its parsed number is also 0.
            if ((!string.IsNullOrEmpty(DistrictSuffix)) && (District == 0)) // if district is randomly blank for some reason, keep the suffix (but make it the district)
                _district = DistrictSuffix;
        }
    }

    /// <summary>
    /// Trims, then drops leading digits one at a time and returns the rest, e.g. "12A-1" gives
    /// "A-1"; digits after the first non-digit stay.
    /// </summary>
    private string GetStringTail(string value)
    {
        value = value.Trim();
        while ((value.Length > 0) && (Char.IsDigit(value[0])))
        {
            value = value.Substring(1);
        }
        return value;
    }

    /// <summary>
    /// Trims, then reads leading digits as a base-10 number and stops at the first non-digit: "12A"
    /// gives 12, "A12" gives 0, "" gives 0, and "1 2" gives 1. In the default unchecked context, a
    /// value past int.MaxValue wraps.
    /// </summary>
    private int GetIntHead(string value)
    {
        value = value.Trim();

        int result = 0;
        foreach (char c in value)
        {
            if (Char.IsDigit(c))
            {
                // Convert.ToInt32 on a char gives its character code, so subtracting the code of
                // '0' turns '7' into 7; for "42" the steps are 0*10+4=4, then 4*10+2=42.
                result = (result * 10) + Convert.ToInt32(c) - Convert.ToInt32('0');
            }
            else
            {
                return result;
            }
        }
            
        return result;
    }
}
