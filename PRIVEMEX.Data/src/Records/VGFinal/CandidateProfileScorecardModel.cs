/*
 * Holds a candidate's VoteRatConsDet and VoteRatLibDet strings, which default to empty, and the
 * published scorecard groups. HaveScorecards looks only at the lengths of the two strings, not at
 * ScorecardGroups.
 */
using PRIVEMEX.Data.Models.VgFinal;

namespace PRIVEMEX.Data.Records.VGFinal;

public record CandidateProfileScorecardModel
{
    public int ElecK { get; set; }
    public int RaceK { get; set; }
    public string PrimaryPartyK { get; set; }
    public int CanK { get; set; }

    public string VoteRatConsDet { get; init; } = "";
    public string VoteRatLibDet { get; init; } = "";

    public List<PublishedScorecardGroup> ScorecardGroups { get; set; } = new();
    
    public bool HaveScorecards => VoteRatConsDet.Length > 0 | VoteRatLibDet.Length > 0;
}
