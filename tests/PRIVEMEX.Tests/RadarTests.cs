/*
 * Tests of the address service resolved from TestHost.Provider, expecting the values it returns in
 * this test host. They cover autocomplete, address validation, IP geocoding, argument checks and
 * normalized-address lookup with its match confidence.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Libs.RadarAPI;
using PRIVEMEX.Libs.RadarAPI.Requests;
using Xunit;

namespace PRIVEMEX.Tests;

public class RadarTests
{
    [Fact]
    public async Task AutocompleteValidateAndIpGeocode()
    {
        using var scope = TestHost.Provider.CreateScope();
        var radar = scope.Get<IRadarService>();

        var suggestions = await radar.GetAddresses(new RadarAutoCompleteRequest { PartialAddress = "12 Radar Rd, Lubbock, TX 79401" });
        var validated = await radar.ValidateAddress(new RadarAddressValidationRequest { Number = "12", Street = "Radar Rd", City = "Lubbock", StateCode = "TX", PostalCode = "79401" });
        var ip = await radar.GetIpGeocode();

        Assert.Equal(["12 Radar Rd, Lubbock, TX 79401"], suggestions);
        var address = Assert.Single(validated.Addresses);
        Assert.Equal(("12 Radar Rd", "Lubbock", "TX", "79401", "exact"), (address.AddressLabel, address.City, address.StateCode, address.PostalCode, address.Confidence));
        Assert.Equal(("127.0.0.1", "US"), (ip.Ip, ip.Address.CountryCode));
        // Only the state code's length is checked, not its value.
        Assert.Equal(2, ip.Address.StateCode.Length);
    }

    [Fact]
    public async Task RequestChecksAndMatchConfidence()
    {
        using var scope = TestHost.Provider.CreateScope();
        var radar = scope.Get<IRadarService>();

        // Empty text, or a validation request without number and street, gives ArgumentException;
        // a null request gives ArgumentNullException.
        await Assert.ThrowsAsync<ArgumentException>(() => radar.AutoComplete(new RadarAutoCompleteRequest { PartialAddress = "" }));
        await Assert.ThrowsAsync<ArgumentException>(() => radar.ValidateAddress(new RadarAddressValidationRequest { City = "Lubbock", StateCode = "TX" }));
        await Assert.ThrowsAsync<ArgumentNullException>(() => radar.AutoComplete(null));

        // A full address is expected to be an exact match with its county, and dropping the postal
        // code makes it partial. A PO box, or text that is not an address, gives null.
        var exact = await radar.GetNormalizedAddress("14 Radar Rd, Lubbock, TX 79401");
        var noZip = await radar.GetNormalizedAddress("14 Radar Rd, Lubbock, TX");
        Assert.Equal(("Radar API", "14 Radar Rd", "Lubbock County", false), (exact.Source, exact.StreetAddress, exact.County, exact.PartialMatch));
        Assert.True(noZip.PartialMatch);
        Assert.Null(await radar.GetNormalizedAddress("p o box 9, Lubbock, TX 79401"));
        Assert.Null(await radar.GetNormalizedAddress("nowhere at all"));
    }
}
