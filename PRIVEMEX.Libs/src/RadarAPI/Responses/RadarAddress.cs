using System.Text.Json.Serialization;

namespace PRIVEMEX.Libs.RadarAPI.Responses;

/// <summary>
/// One address of a reply, with the parts RadarService reads into a normalized address.
/// </summary>
public class RadarAddress
{
    /// <summary>
    /// Missing coordinates deserialize as 0 rather than null, so a reply without them reads as the
    /// point 0,0.
    /// </summary>
    [JsonPropertyName("latitude")]
    public double Latitude { get; set; }

    [JsonPropertyName("longitude")]
    public double Longitude { get; set; }

    [JsonPropertyName("formattedAddress")]
    public string? FormattedAddress { get; set; }

    [JsonPropertyName("addressLabel")]
    public string? AddressLabel { get; set; }

    [JsonPropertyName("city")]
    public string? City { get; set; }

    [JsonPropertyName("stateCode")]
    public string? StateCode { get; set; }

    [JsonPropertyName("postalCode")]
    public string? PostalCode { get; set; }

    [JsonPropertyName("county")]
    public string? County { get; set; }

    /// <summary>
    /// Confidence arrives as text, not a number, so any threshold check must compare strings.
    /// </summary>
    [JsonPropertyName("confidence")]
    public string? Confidence { get; set; }
}
