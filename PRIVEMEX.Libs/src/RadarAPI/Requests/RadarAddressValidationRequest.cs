/*
 * Input for ValidateAddress: City, StateCode and PostalCode are required, CountryCode defaults to
 * "US" and is sent unencoded, and the other parts are optional.
 */
namespace PRIVEMEX.Libs.RadarAPI.Requests;

public class RadarAddressValidationRequest
{
    public string CountryCode { get; set; } = "US";
    public string? AddressLabel { get; set; }
    public string? City { get;set; }
    public string? StateCode { get; set; }
    public string? PostalCode { get; set; }
    public string? Street { get; set; }
    public string? Number { get; set; }
    public string? Unit { get; set; }
}
