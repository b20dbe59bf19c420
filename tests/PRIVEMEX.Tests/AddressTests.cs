using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Data.Repositories.VgCache;
using PRIVEMEX.Data.Services;
using PRIVEMEX.Libs.Services;
using Xunit;

namespace PRIVEMEX.Tests;

public class AddressTests
{
    [Fact]
    public void NormalizesThroughGoogleThenRadarAndCachesFullMatches()
    {
        using var scope = TestHost.Provider.CreateScope();
        var service = scope.Get<IAddressService>();
        var cache = scope.Get<PriveMexCacheRepository>();
        // The two addresses differ only in the unit, so the one without a unit goes to Google and
        // the one with "Apt 7" goes to Radar.
        const string plain = "101 Geo Lane, Amarillo, TX 79101", withUnit = "202 Geo Lane Apt 7, Amarillo, TX 79101";

        var google = service.GetNormalizedAddress(plain);
        // Google can't place the unit (a partial match), so Radar's exact match is taken.
        var radar = service.GetNormalizedAddress(withUnit);

        Assert.Equal(("Google Maps API", "101 Geo Lane, Amarillo, TX 79101", "101 Geo Lane", "Amarillo", "TX", "79101", "Amarillo", false),
            (google.Source, google.NormalizedAddress, google.StreetAddress, google.City, google.State, google.Zip, google.County, google.PartialMatch));
        Assert.Equal(("Radar API", "202 Geo Lane Apt 7", "TX", "79101", false), (radar.Source, radar.StreetAddress, radar.State, radar.Zip, radar.PartialMatch));
        // The cache takes two steps: the search text leads to a normalized address key, and that
        // key leads to the cached record.
        var cachedGoogle = cache.FindNormalizedAddress(cache.FindSearchAddress(plain).NormalizedAddress);
        var cachedRadar = cache.FindNormalizedAddress(cache.FindSearchAddress(withUnit).NormalizedAddress);
        // The cached record must keep the coordinates and source that the call returned, not
        // values from a later lookup.
        Assert.Equal((google.Lat, google.Long, "Google Maps API"), (cachedGoogle.Lat, cachedGoogle.Long, cachedGoogle.Source));
        Assert.Equal((radar.NormalizedAddress, radar.Lat, "Radar API"), (cachedRadar.NormalizedAddress, cachedRadar.Lat, cachedRadar.Source));
    }

    [Fact]
    public async Task CacheComesFirstAndOnlyFullMatchesAreCached()
    {
        using var scope = TestHost.Provider.CreateScope();
        var service = scope.Get<IAddressService>();
        var cache = scope.Get<PriveMexCacheRepository>();

        // A search text cached before is answered from the cache, though no service could read it.
        var stored = new NormalizedAddressModel { NormalizedAddress = "1 Cached Ct, Midland, TX 79701", Lat = "31.9", Long = "-102.1", StreetAddress = "1 Cached Ct", City = "Midland", State = "TX", Zip = "79701", Source = "Test" };
        // The search text is padded and has doubled spaces, and the lookup below uses it trimmed
        // and single-spaced, so this passes only if both are reduced to the same cache key.
        await service.CacheAddressInformation("  the  cached one ", stored);
        Assert.Equal("1 Cached Ct", service.GetNormalizedAddress("the cached one").StreetAddress);

        // Without a ZIP both services match only partly: the result is given but not cached.
        var partial = service.GetNormalizedAddress("303 Geo Lane, Amarillo, TX");
        Assert.True(partial.PartialMatch);
        Assert.Null(cache.FindSearchAddress("303 Geo Lane, Amarillo, TX"));

        // PO boxes have no place to geocode, and are neither looked up nor cached.
        Assert.Null(service.GetNormalizedAddress("PO Box 44, Amarillo, TX 79101"));
        // The dotted "P.O. Box" form is refused here just as "PO Box" is refused above.
        await service.CacheAddressInformation("P.O. Box 45, Amarillo, TX 79101", stored);
        Assert.Null(cache.FindSearchAddress("P.O. Box 45, Amarillo, TX 79101"));
    }

    [Fact]
    public void ZipOnlyShapeAndStateNames()
    {
        using var scope = TestHost.Provider.CreateScope();
        // The context comes straight from DbContextFactory and is disposed once its row is saved,
        // so the row exists before the lookups below are loaded.
        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            // A newly created SQLite database holds no state rows, and this check keeps a second
            // run from adding the same key twice.
            if (vg.StateNTs.Find("VT") is null)
            {
                var vermont = new StateNT { StateK = "VT", Text = "Vermont", FipsCode = 50 };
                // Any non-nullable string property still null is set to "", so the insert fills
                // every required text column.
                foreach (var p in vg.Model.FindEntityType(typeof(StateNT))!.GetProperties().Where(p => p.ClrType == typeof(string) && !p.IsNullable))
                    p.PropertyInfo!.SetValue(vermont, p.PropertyInfo.GetValue(vermont) ?? "");
                vg.StateNTs.Add(vermont);
                vg.SaveChanges();
            }
        }
        // Both state lookups are loaded only after Vermont is stored; loaded earlier, they would
        // not contain it.
        scope.Get<ILookupService>().LoadLookup(LookupType.USStates);
        scope.Get<ILookupService>().LoadLookup(LookupType.DictUSStates);
        var service = scope.Get<IAddressService>();

        Assert.True(AddressService.IsZipOnly("79101") && AddressService.IsZipOnly("79101-1234") && AddressService.IsZipOnly("791011234"));
        // Four digits, a letter, and a ZIP+4 whose last part has only two digits are all rejected.
        Assert.False(AddressService.IsZipOnly("7910") || AddressService.IsZipOnly("7910a") || AddressService.IsZipOnly("79101-12"));
        Assert.True(AddressService.IsAddressCityState("1 A St, Waco, TX"));
        // A city, state and ZIP with no street part is not treated as an address.
        Assert.False(AddressService.IsAddressCityState("Waco, TX 76701"));
        Assert.Equal("1 A St, Waco, TX 76701", AddressService.RemoveUSA(" 1 A St, Waco, TX 76701, USA "));

        // Names and codes are matched regardless of case and surrounding spaces, and anything
        // unknown gives an empty string rather than null.
        Assert.Equal(("VT", "VT", "", ""), (service.USStateAbbrevFromName(" vermont"), service.USStateAbbrevFromName("vt"), service.USStateAbbrevFromName("Narnia"), service.USStateAbbrevFromName("zz")));
        Assert.Equal("Vermont", service.USStateNameFromAbbrev(" vt "));
        // Unlike the name lookups, an unknown code gives null here.
        Assert.Null(service.USStateFromAbbrev("--"));
    }
}
