using System.Text.Json.Serialization;

namespace PRIVEMEX.Libs.RadarAPI.Responses;

/// <summary>
/// The meta block of every reply: the HTTP status code Radar reports.
/// </summary>
public class RadarMetaData
{
    [JsonPropertyName("code")]
    public int Code { get; set; }
}
