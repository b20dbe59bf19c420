/*
 * Shapes one race for JSON export, giving its key properties underscore names and nesting its
 * candidates.
 */
using PRIVEMEX.Data.Services;
using Newtonsoft.Json;

namespace PRIVEMEX.Data.Records.Export;

#nullable enable

public record ExportRace()
{
    [JsonProperty(PropertyName = "Elec_K")]
    public int ElecK { get; set; }

    [JsonProperty(PropertyName = "Race_K")]
    public int RaceK { get; set; }

    [JsonProperty(PropertyName = "OfficeLevel_K")]
    public int OfficeLevelK { get; set; }

    public string? Name { get; set; }

    /// <summary>
    /// Computed on each read from OfficeLevelK through the static lookup, using its US English
    /// text, so setting OfficeLevelK is the only way to change the exported OfficeLevel.
    /// </summary>
    [JsonProperty(PropertyName = "OfficeLevel")]
    public string? OfficeLevel => LookupStatic.GetOfficeLevelFromOfficeLevelK(OfficeLevelK).Text("en-US");

    public string? OfficeType { get; set; }
    public int District { get; set; }
    public string? DistrictSuffix { get; set; }
    public string? VotingDistrict { get; set; }
    public bool DisplayJudicialRating { get; set; }
    public List<ExportCandidate>? Candidates { get; set; }
}
