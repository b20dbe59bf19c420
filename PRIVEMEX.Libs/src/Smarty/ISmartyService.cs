/*
 * Declares address suggestions for partial input and nullable normalization of a full address.
 */
using PRIVEMEX.Data.Models.VgCache;

namespace PRIVEMEX.Libs.Smarty
{
    public interface ISmartyService
    {
        List<string> GetAddresses(string partialAddress);
        NormalizedAddressModel? GetNormalizedAddress(string fullAddress);
    }
}
