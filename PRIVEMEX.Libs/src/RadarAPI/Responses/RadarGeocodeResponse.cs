/*
 * Radar geocode reply carrying only the meta block.
 */
using System.Text.Json.Serialization;

namespace PRIVEMEX.Libs.RadarAPI.Responses;

public class RadarGeocodeResponse
{
    [JsonPropertyName("meta")]
    public RadarMetaData? RadarMetaData { get; set; }
}
