using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Libs.RadarAPI.Requests;
using PRIVEMEX.Libs.RadarAPI.Responses;

namespace PRIVEMEX.Libs.RadarAPI;

/// <summary>
/// Implemented by RadarService, whose autocomplete is fixed to the US. GetNormalizedAddress returns
/// null for blank or PO box input.
/// </summary>
public interface IRadarService
{
    Task<List<string>> GetAddresses(RadarAutoCompleteRequest request);
    Task<RadarAutoCompleteResponse?> AutoComplete(RadarAutoCompleteRequest request);
    Task<RadarAutoCompleteResponse?> ValidateAddress(RadarAddressValidationRequest request);
    Task<NormalizedAddressModel?> GetNormalizedAddress(string fullAddress);
    Task<RadarIpGeocodeResponse?> GetIpGeocode();
}
