/*
 * Carries one vote rating for JSON export; Newtonsoft's JsonIgnore keeps Organization out of the
 * serialized output.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Data.Records.Export;

#nullable enable

public record ExportCandidateVoteRating()
{
    [JsonIgnore]
    public string? Organization { get; set; }

    public string? Description { get; set; }
    public string? Year { get; set; }
    public string? Score { get; set; }
    public int ScoreInt { get; set; }
}
