/*
 * Static access point for shared lookup data: `Configure` must run first to store the
 * `ILookupService`, since every lookup reads from that one static field. Each getter searches one
 * of the service's collections for a key, code or name and returns the first match, or null when
 * nothing matches. US states can be found by two-letter code through a dictionary, or by name
 * through a list scan.
 */
using PRIVEMEX.Data.Models.VG;
using System.Linq;

namespace PRIVEMEX.Data.Services;

public static class LookupStatic
{
    /// <summary>
    /// Set only by `Configure`; until then it is null, and any lookup that reaches it throws
    /// `NullReferenceException`.
    /// </summary>
    private static ILookupService _lookupService { get; set; }
    public static void Configure(ILookupService lookupService)
    {
        _lookupService = lookupService;
    }

    public static PRIVEMEX.Data.Models.VG.USStateModel GetUsState(string stateInfo)
    {
        // Input is routed by length alone: `"tx"` takes the code path, while `"Texas"` or `" TX"`
        // (length 3) takes the name path. A null `stateInfo` throws here before either path's null
        // check.
        if (stateInfo.Length==2)
        {
            return GetUsStateFromStateK(stateInfo);
        }
        else
        {
            return GetUsStateFromStateName(stateInfo);
        }
    }

    public static PRIVEMEX.Data.Models.VG.USStateModel GetUsStateFromStateK(string stateK)
    {
        if (string.IsNullOrWhiteSpace(stateK))
        {
            return null;
        }
        // Normalising lets `" ca"` match key `"CA"`. The `ContainsKey` check turns an unknown code
        // into null instead of a `KeyNotFoundException`.
        stateK = stateK.Trim().ToUpper();
        if (!_lookupService.DictAllUSStates.ContainsKey(stateK))
        {
            return null;
        }
        return _lookupService.DictAllUSStates[stateK];
    }

    public static PRIVEMEX.Data.Models.VG.USStateModel GetUsStateFromStateName(string stateName)
    {
        if (string.IsNullOrWhiteSpace(stateName)) { return null; }
        // Both sides are upper-cased, so the match ignores case. Only the input is trimmed, so a
        // stored `Text` with spaces would not match.
        return _lookupService.USStates.Where(x => x.Text.ToUpper() == stateName.Trim().ToUpper()).FirstOrDefault();
    }


    public static PRIVEMEX.Data.Models.VG.CandidateGradeModel GetGrade(int gradeK)
    {
        return _lookupService.CandidateGrades.Where(x => x.GradeK == gradeK).FirstOrDefault();
    }
    public static PRIVEMEX.Data.Models.VG.PoliticalOfficeLevelModel GetOfficeLevelFromOfficeLevelK(int officeLevelK)
    {
        return _lookupService.PoliticalOfficeLevels.Where(x => x.OfficeLevelK == officeLevelK).FirstOrDefault();
    }
    public static PRIVEMEX.Data.Models.VG.WinnerStatusModel GetWinnerStatus(string winnerStatusCode)
    {
        return _lookupService.WinnerStatuses.Where(x => x.WinnerStatusCode == winnerStatusCode).FirstOrDefault();
    }

    public static PRIVEMEX.Data.Models.VG.QuestionnaireCategoryModel GetCategory(int categoryK)
    {
        return _lookupService.QuestionnaireCategorys.Where(x => x.CategoryK == categoryK).FirstOrDefault();
    }

    
    public static PRIVEMEX.Data.Models.VG.PoliticalPartyModel GetPoliticalParty(string partyK)
    {
        // Lower-casing both sides makes the match ignore case; `partyK` must be non-null, as there
        // is no guard like the state lookups have.
        return  _lookupService.PoliticalPartys.Where(x => x.PartyK.ToLower() == partyK.ToLower()).FirstOrDefault();
    }

    // ===================== URL ====================
    public static PRIVEMEX.Data.Models.VG.UrlTypeModel GetUrlTypeById(int id)
    {
        return _lookupService.UrlTypes.Where(x => x.UrlTypeK == id).FirstOrDefault();
    }
    public static PRIVEMEX.Data.Models.VG.UrlTypeModel GetUrlTypeByName(string name)
    {
        // Matches names ignoring case; `name` must be non-null or `ToLower` throws.
        return _lookupService.UrlTypes.Where(x => x.UrlTypeName.ToLower() == name.ToLower()).FirstOrDefault();
    }

}
