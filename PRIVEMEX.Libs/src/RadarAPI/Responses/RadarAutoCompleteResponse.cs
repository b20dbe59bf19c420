/*
 * Radar reply with a meta block and a list of address matches; RadarService parses autocomplete,
 * validation and forward-geocode replies into it.
 */
using System.Text.Json.Serialization;

namespace PRIVEMEX.Libs.RadarAPI.Responses;

public class RadarAutoCompleteResponse
{
    [JsonPropertyName("meta")]
    public RadarMetaData? RadarMetaData { get; set; }

    [JsonPropertyName("addresses")]
    public List<RadarAddress>? Addresses { get; set; }
}
