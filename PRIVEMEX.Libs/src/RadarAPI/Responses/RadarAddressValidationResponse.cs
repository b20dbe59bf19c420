/*
 * Radar address-validation reply: a meta block, a single address and a result holding the
 * verification status, with a System.Text.Json name for each field.
 */
using System.Text.Json.Serialization;

namespace PRIVEMEX.Libs.RadarAPI.Responses;

public class RadarAddressValidationResponse
{
    [JsonPropertyName("meta")]
    public RadarMetaData? RadarMetaData { get; set; }

    [JsonPropertyName("address")]
    public RadarAddress? Addresses { get; set; }

    [JsonPropertyName("result")]
    public RadarAddressValidationResult? Result { get; set; }
}

public class RadarAddressValidationResult
{
    [JsonPropertyName("verificationStatus")]
    public string? VerificationStatus { get; set; }
}
