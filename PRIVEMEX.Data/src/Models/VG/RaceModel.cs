using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Libs.Extensions;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using System;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// A race text.
/// </summary>
public class RaceModel 
{
    /// <summary>
    /// Gets or sets the primary key.
    /// </summary>
    public int RaceK { get; set; }

    /// <summary>
    /// Gets or sets the Office FK to link to office.
    /// </summary>
    public int OfficeK { get; set; }

    /// <summary>
    /// Gets or sets the district integer portion
    /// </summary>
    public int DistrictInt { get; set; }

    /// <summary>
    /// Gets or sets the district numeric suffix
    /// </summary>
    public string DistrictSuffix { get; set; }

    /// <summary>
    /// Gets or sets the place number.
    /// </summary>
    public byte PlaceInt { get; set; }

    /// <summary>
    /// Gets or sets the alpha place suffix.
    /// </summary>
    public string PlaceSuffix { get; set; }

    /// <summary>
    /// Gets or sets the name of the major geographical area (city, county, etc) that has the office.
    /// </summary>
    [StringLength(100)]
    public string GeoAreaName { get; set; }

    /// <summary>
    /// Gets or sets the race text.
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// Gets or sets the ballot panel table FK.
    /// </summary>
    public int? PanelK { get; set; }

    /// <summary>
    /// Gets or sets the ballot panel table key if assigned, and 0 if null
    /// </summary>
    public int PanelKey
    {
        // Exposes the nullable FK as an int, where 0 means no panel. Setting 0 stores null, so no
        // FK row with key 0 is required.
        get => PanelK ?? 0;
        set => PanelK = value == 0 ? null : value;
    }

    /// <summary>
    ///  Gets or seds the "voting district" for the race. This is provided by the state
    /// and we assume it doesn't change.
    /// </summary>
    [StringLength(100)]
    [Unicode(false)]
    public string VotingDistrict { get; set; }

    /// <summary>
    /// Gets or sets whether or not the race is a grassroots race.
    /// </summary>
    public bool? IsGrassroots { get; set; }

    /// <summary>
    /// Gets or sets the number of candidates.
    /// </summary>
    public int CandidateCount { get; set; }

    /// <summary>
    /// Gets or sets whether or not the race is ready to be published.
    /// </summary>
    public bool IsReadyToPublish { get; set; }

    /// <summary>
    /// Gets or sets whether or not the race is a ticket race.
    /// </summary>
    public bool ShowRunningMates { get; set; }

    /// <summary>
    /// Gets or sets the name of the ticket race.
    /// </summary>
    public string RunningMateRaceName { get; set; }

    #region Language models
    public ICollection<RaceLanguageModel> Languages { get; set; }
        = TranslationFactory.NewLanguages<RaceLanguageModel>();

    public RaceLanguageModel EnglishLanguage => Languages
           .FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower())
           ?? TranslationFactory.NewLanguageModel<RaceLanguageModel>("en-US");

    public RaceLanguageModel SpanishLanguage => Languages
           .FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower())
           ?? TranslationFactory.NewLanguageModel<RaceLanguageModel>("es-US");

    public string RaceAlertText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.RaceAlert ?? "";
        }
        else return EnglishLanguage?.RaceAlert ?? "";
    }
    #endregion Language models

    #region More fields

    /// <summary>
    /// Gets or sets the district full name. The district name is a combination of
    /// the district int and suffix (ex 1D). If not, then just return the suffix (ex AT-L).
    /// </summary>
    public string District
    {
        get 
        {
            // Examples: (0, "") gives ""; (0, "AT-L") gives "AT-L"; (1, "D") gives "1D".
            if (DistrictInt == 0 && DistrictSuffix.IsNullOrEmpty())
            {
                return "";
            }
            else if (DistrictInt == 0 && !DistrictSuffix.IsNullOrEmpty())
            {
                return DistrictSuffix;
            }
            else
            {
                return $"{DistrictInt}{DistrictSuffix}";
            }
        }
        set
        {
            // null or "" clears both parts, so the getter returns "".
            if (string.IsNullOrEmpty(value))
            {
                DistrictInt = 0;
                DistrictSuffix = "";
                return;
            }

            // Splits leading digits from the rest. Example: "12B" gives 12 and "B"; "AT-L" gives 0
            // and "AT-L".
            DistrictInt = GetIntHead(value);
            DistrictSuffix = GetStringTail(value);
        }
    }

    /// <summary>
    /// Gets or sets the place full name. The place name is a combination of
    /// the place int and suffix (ex 1A). If not, then just return the suffix.
    /// </summary>
    public string Place
    {
        get
        {
            if (PlaceInt == 0 && PlaceSuffix.IsNullOrEmpty())
            {
                return "";
            }
            else if (PlaceInt == 0 && !PlaceSuffix.IsNullOrEmpty())
            {
                return PlaceSuffix;
            }
            else
            {
                return $"{PlaceInt}{PlaceSuffix}";
            }
        }
        set
        {
            // null or "" clears both parts, like the District setter.
            if (string.IsNullOrEmpty(value))
            {
                PlaceInt = 0;
                PlaceSuffix = "";
                return;
            }

            // Leading digits are cast to byte, so only 0 to 255 round-trip.
            PlaceInt = (byte)GetIntHead(value);
            PlaceSuffix = GetStringTail(value);
        }
    }
    #endregion

    #region Foreign Keys Navigation
    /// <summary>
    /// Gets or sets the office navigation.
    /// </summary>
    public PoliticalOfficeModel Office { get; set; }

    /// <summary>
    ///  Gets or sets the ballot panel navigation.
    /// </summary>
    public Db.VG.PanelT Panel { get; set; }
    #endregion

    #region Methods
    /// <summary>
    /// Sets the text of the race for the specific race class
    /// replacing the [[district]], [[district-th]] and [[place]] tokens
    /// with the respective values
    /// </summary>
    public void SetText(string value)
    {
        if (value == null)
        {
            return;
        }

        // Text is stored first, then tokens are replaced in place; a null value leaves the
        // existing Text unchanged.
        Text = value;

        string th = "th";
        // Picks the English ordinal suffix. Example: 1 gives "1st", 12 gives "12th", 22 gives
        // "22nd", 23 gives "23rd".
        switch (DistrictInt % 10)
        {
            case 1:
                th = DistrictInt == 11 ? "th" : "st";
                break;
            case 2:
                th = DistrictInt == 12 ? "th" : "nd";
                break;
            case 3:
                th = DistrictInt == 13 ? "th" : "rd";
                break;
        }

        // Tokens match without regard to case. When DistrictInt is 0, only the suffix is used,
        // which may be empty.
        Text = Text.ReplaceIgnoreCase("[[district]]", (DistrictInt == 0) switch
        {
            true => $"{DistrictSuffix}",
            _ => $"{DistrictInt}{DistrictSuffix}"
        });

        // With no district number, [[district-th]] becomes empty, which can leave doubled spaces.
        Text = Text.ReplaceIgnoreCase("[[district-th]]", (DistrictInt == 0) switch
        {
            true => $"",
            _ => $"{DistrictInt}{th}"
        });


        Text = Text.ReplaceIgnoreCase("[[place]]", (PlaceInt == 0) switch
        {
            true => $"{PlaceSuffix}",
            _ => $"{PlaceInt}{PlaceSuffix}"
        });

        // Trimming and collapsing runs of spaces clean up the gaps left by tokens that were
        // replaced with "". Example: "State  Senate" becomes "State Senate".
        Text = Text.Trim();
        Text = Regex.Replace(Text, " +", " ");
    }

    /// <summary>
    /// Gets the string tail end of the given value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private string GetStringTail(string value)
    {
        value = value.Trim();
        // Strips leading digits only, so "1A2" gives "A2".
        while (value.Length > 0 && Char.IsDigit(value[0]))
        {
            value = value.Substring(1);
        }
        return value;
    }

    /// <summary>
    /// Gets the integer head end of the given value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private int GetIntHead(string value)
    {
        value = value.Trim();
        int head = 0;
        // Accumulates digits until the first non-digit. Example: " 42abc" gives 42, and "abc"
        // gives 0.
        foreach (var c in value)
        {
            if (Char.IsDigit(c))
            {
                head = (head * 10) + Convert.ToInt32(c) - Convert.ToInt32('0');
            }
            else
            {
                return head;
            }
        }
        return head;
    }

    /// <summary>
    /// Sets the voting district for state and office.
    /// This is provided by the state to be used on TVs and the results system
    /// to know which races match with each other accross systems
    /// </summary>
    /// <param name="stateK">Two letter abbreviation for state like "OR" "WA" "CA"</param>
    /// <param name="officeTypeK">The OfficeType and Predetermined style to use</param>
    /// <exception cref="ArgumentException">Required StateK is empty</exception>
    public void SetVotingDistrict(string stateK, OfficeType officeTypeK)
    {
        // Validates before any work, so a failed call leaves VotingDistrict unchanged.
        if (stateK.IsNullOrEmpty())
        {
            throw new ArgumentException("The StateK is required to set the Voting district.");
        }

        // Uses District, the combined form, not just DistrictInt. Example: "3" becomes "-3".
        var place = District.IsNullOrEmpty() ? "" : "-" + District;


        switch (officeTypeK)
        {
            // For school board and judicial offices, the district is dropped and only the area
            // name is used.
            case OfficeType.SchoolBoard:
            case OfficeType.SchoolBoardAtLarge:
            case OfficeType.JudicialFederal:
            case OfficeType.JudicialStatewide:
            case OfficeType.JudicialState:
            case OfficeType.JudicialCountywide:
            case OfficeType.JudicialCounty:
            case OfficeType.JudicialCitywide:
            case OfficeType.JudicialCity:
                place = "";
                break;
        }

        // Without GeoAreaName, the bare District is used even for the office types above. Example:
        // "Portland" and "-3" give "Portland-3".
        var districtValue = GeoAreaName.IsNullOrEmpty() ? District : $"{GeoAreaName}{place}";


        VotingDistrictModel votingDistrictModel = new() 
        {
            StateK = stateK,
            OfficeTypeK = officeTypeK,
            DistrictValue = districtValue
        };

        // The final code format comes from VotingDistrictModel, built from state, office type and
        // district value.
        VotingDistrict = votingDistrictModel.VotingDistrict;
    }

    #endregion
}
