/*
 * Shapes one election for JSON export, renaming its key properties to Elec_K and State_K and
 * nesting its races and ballot measures.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Data.Records.Export;

#nullable enable

public record ExportElection
{
    [JsonProperty(PropertyName = "Elec_K")]
    public int ElecK { get; set; }

    [JsonProperty(PropertyName = "State_K")]
    public string? StateK { get; set; }

    public DateTime ElecDay { get; set; }
    public string? Name { get; set; }
    public int? ElecPublishTypeK { get; set; }
    public List<ExportRace>? Races { get; set; }
    /// <summary>
    /// Starts as an empty list rather than null.
    /// </summary>
    public List<ExportBallotMeasure> BallotMeasures { get; set; } = new();
}
