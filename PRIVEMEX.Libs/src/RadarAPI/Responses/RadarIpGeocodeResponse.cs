/*
 * Radar IP geocode reply returned by GetIpGeocode: a meta block, a short address, a proxy flag and
 * the IP string. Proxy reads false when absent.
 */
using System.Text.Json.Serialization;

namespace PRIVEMEX.Libs.RadarAPI.Responses;

public class RadarIpGeocodeResponse
{
    [JsonPropertyName("meta")]
    public RadarMetaData? Meta { get; set; }

    [JsonPropertyName("address")]
    public RadarAddressShort? Address { get; set; }

    [JsonPropertyName("proxy")]
    public bool Proxy { get; set; }

    [JsonPropertyName("ip")]
    public string? Ip { get; set; }
}
