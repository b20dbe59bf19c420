/*
 * Holds the filter criteria for a people search. Strings and lists start empty, and several
 * integer type filters use -1 for "no filter"; HasEmailAddressStatus starts as "A". Clear restores
 * unset values, HasValue checks a small subset of filters, and IsEmpty checks most filters against
 * their unset state.
 */
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Libs.Extensions;
using Castle.Core.Internal;
using System;
using System.Collections.Generic;

namespace PRIVEMEX.Data.Models;

public class PeopleParameters
{
    public int? PersK { get; set; }
    public int? ExcludePersK { get; set; }
    public string NameLike { get; set; }
    public string EmailLike { get; set; }
    public string PhoneLike { get; set; }
    public string StateK { get; set; }
    public int ElecK { get; set; }
    public string ElecStateK { get; set; }
    /// <summary>
    /// -1 means no filter here; IsEmpty counts both null and -1 as unset, and the same holds for
    /// the other -1 type filters below.
    /// </summary>
    public int? RecordType { get; set; } = -1;
    public string HasEmailAddressStatus { get; set; } = "A";
    public int? ActiveType { get; set; } = -1;
    public int? StaffPosition { get; set; } = -1;
    /// <summary>
    /// This is nullable by design.
    /// OnBoarding.
    /// Only ApplicationUsers will have an onboarding status.
    /// </summary>
    public int? StaffOnboardingStatus { get; set; } = -1;
    public int? CandidateType { get; set; } = -1;
    public List<PoliticalOfficeLevelModel> OfficeLevels { get; set; } = new ();
    public int PanelElecK { get; set; }
    public List<int> PanelKList { get; set; } = new();
    public string PanelStateK { get; set; }
    public int OfficeK { get; set; }
    public int RaceK { get; set; }
    public bool ContestedRacesOnly { get; set; }
    public string AgreedToBePanelistStatus { get; set; }
    public List<string> PartyKList { get; set; } = new ();
    public DateTime? CreatedSince { get; set; }
    public bool? IsDeceased { get; set; }
    public bool? IsOnBallot { get; set; }

    /// <summary>
    /// Resets filters to unset values, but strings become "" instead of null, which IsEmpty treats
    /// the same; PanelElecK and AgreedToBePanelistStatus keep their current values.
    /// </summary>
    public void Clear()
    {
        PersK = null;
        ExcludePersK = null;
        NameLike = "";
        EmailLike = "";
        PhoneLike = "";
        StateK = "";
        ElecK = 0;
        ElecStateK = "";
        OfficeLevels = new List<PoliticalOfficeLevelModel>();
        PanelKList = new List<int>();
        PanelStateK = "";
        OfficeK = 0;
        RaceK = 0;
        ContestedRacesOnly = false;
        PartyKList = new List<string>();
        HasEmailAddressStatus = "A";
        CreatedSince = null;
        RecordType = -1;
        ActiveType = -1;
        StaffPosition = -1;
        StaffOnboardingStatus = -1;
        CandidateType = -1;
        IsDeceased = null;
        IsOnBallot = null;
    }

    /// <summary>
    /// Only the name, state, email and phone text, CreatedSince, PersK, ExcludePersK, IsDeceased
    /// and IsOnBallot are checked, so a search limited only by ElecK, a list or a type code returns
    /// false.
    /// </summary>
    public bool HasValue()
    {
        if (!string.IsNullOrEmpty(NameLike) ||
            !string.IsNullOrEmpty(StateK) ||
            !string.IsNullOrEmpty(EmailLike) ||
            !string.IsNullOrEmpty(PhoneLike) ||
            CreatedSince.HasValue ||
            PersK.HasValue ||
            ExcludePersK.HasValue ||
            IsDeceased.HasValue ||
            IsOnBallot.HasValue
           ) return true;

        return false;
    }

    /// <summary>
    /// True only when every checked filter is unset: keys are tested with IsNullOrZero, strings and
    /// lists for null or empty, and type codes for null or -1. HasEmailAddressStatus,
    /// ContestedRacesOnly, PartyKList, PanelElecK and AgreedToBePanelistStatus aren't checked, so
    /// setting only those still returns true.
    /// </summary>
    public bool IsEmpty()
    {
        if (PersK.IsNullOrZero() &&
            ExcludePersK.IsNullOrZero() &&
            NameLike.IsNullOrEmpty() &&
            EmailLike.IsNullOrEmpty() &&
            PhoneLike.IsNullOrEmpty() &&
            ElecK == 0 &&
            ElecStateK.IsNullOrEmpty() &&
            (OfficeLevels.IsNullOrEmpty() || OfficeLevels.Count == 0) &&
            (PanelKList.IsNullOrEmpty() || PanelKList.Count == 0) &&
            PanelStateK.IsNullOrEmpty() &&
            OfficeK == 0 &&
            RaceK == 0 &&
            StateK.IsNullOrEmpty() &&
            !CreatedSince.HasValue &&
            RecordType.GetValueOrDefault(-1) == -1 &&
            ActiveType.GetValueOrDefault(-1) == -1 &&
            StaffPosition.GetValueOrDefault(-1) == -1 &&
            StaffOnboardingStatus.GetValueOrDefault(-1) == -1 &&
            CandidateType.GetValueOrDefault(-1) == -1 &&
            !IsDeceased.HasValue &&
            !IsOnBallot.HasValue)
            return true;

        return false;
    }
}
