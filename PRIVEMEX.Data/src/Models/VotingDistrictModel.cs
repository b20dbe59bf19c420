/*
 * Describes a voting district and derives a key from its state, office type and district value;
 * the comparer treats two models as equal when their states, office types and keys all match.
 */
using static PRIVEMEX.Data.Libs.DbEnums;
using System;
using System.Collections.Generic;

namespace PRIVEMEX.Data.Models;

public class VotingDistrictModel
{
    public string StateK { get; set; }
    public OfficeType OfficeTypeK { get; set; }
    public string DistrictValue { get; set; }
    public string DistrictName { get; set; }
    public string SourceName { get; set; }
    public string VotingDistrict
    {
        get 
        {
            // PresVP maps to USA, statewide-type offices to the state alone, and others to
            // state-district, so StateK " ca" with DistrictValue "12 " gives CA-12; StateK must be
            // non-null except for PresVP, and DistrictValue only in the last case.
            var voting = OfficeTypeK switch
            {
                OfficeType.PresVP => "USA",
                OfficeType.Proposition or OfficeType.UsSenate or OfficeType.Statewide or OfficeType.JudicialStatewide or OfficeType.JudicialFederal or OfficeType.JudicialState => StateK.ToUpper().Trim(),
                _ => StateK.ToUpper().Trim() + "-" + DistrictValue.Trim(),
            };
            return voting;
        }
    }
}

public class VotingDistrictComparer : IEqualityComparer<VotingDistrictModel>
{
    public bool Equals(VotingDistrictModel x, VotingDistrictModel y)
    {
        bool stateMatch = x.StateK == y.StateK;
        bool officeTypeMatch = x.OfficeTypeK == y.OfficeTypeK;
        bool districtMatch = x.VotingDistrict == y.VotingDistrict;
        return stateMatch & officeTypeMatch & districtMatch;
    }

    public int GetHashCode(VotingDistrictModel obj)
    {
        // Hashes the VotingDistrict key, which equal models always share.
        return obj.VotingDistrict.GetHashCode();
    }
}
