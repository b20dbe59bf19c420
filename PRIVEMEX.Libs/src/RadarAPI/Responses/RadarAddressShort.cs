using System.Text.Json.Serialization;

namespace PRIVEMEX.Libs.RadarAPI.Responses;

/// <summary>
/// The place an IP address geocodes to.
/// </summary>
public class RadarAddressShort
{
    /// <summary>
    /// Absent coordinates become 0, so 0,0 cannot be told apart from a missing location.
    /// </summary>
    [JsonPropertyName("latitude")]
    public double Latitude { get; set; }

    [JsonPropertyName("longitude")]
    public double Longitude { get; set; }

    [JsonPropertyName("city")]
    public string? City { get; set; }

    [JsonPropertyName("stateCode")]
    public string? StateCode { get; set; }

    [JsonPropertyName("postalCode")]
    public string? PostalCode { get; set; }

    [JsonPropertyName("countryCode")]
    public string? CountryCode { get; set; }
}
