/*
 * These tests check that non-geocoded district and official lookups by latitude and longitude
 * return parsed results and leave their raw JSON replies in the non-geo cache table. That table is
 * keyed by call type, latitude, longitude and district type. The first test geocodes an address
 * and asserts on the live results and the cached rows. The second test seeds cached replies for a
 * position that no district covers. It then shows that the stored reply is used before any live
 * call, that a blank lower-chamber id becomes "1", and that empty results give null or an empty
 * list.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgCache;
using PRIVEMEX.Libs;
using PRIVEMEX.Libs.Cicero;
using Xunit;

namespace PRIVEMEX.Tests;

public class CiceroTests
{
    [Fact]
    public void DistrictsAndOfficialsOfAPositionAreCached()
    {
        using var scope = TestHost.Provider.CreateScope();
        var place = GoogleGeocode.GetNormalizedAddress("56 Cicero Way, Waco, TX 76701");
        // The geocoder returns the coordinates as text, which are parsed to decimal because the
        // cache key stores them as decimals.
        decimal lat = decimal.Parse(place.Lat), lon = decimal.Parse(place.Long);

        var districts = Cicero.GetNonGeoCodedDistricts(new CiceroQuery(lat, lon, CiceroQuery.Api.Legislative_District), "TX", new DateTime(2026, 11, 3));
        var officials = Cicero.GetNonGeoCodedOfficials(new CiceroQuery(lat, lon, CiceroQuery.Api.Official));

        // Exactly one upper-chamber district must come back, and its id is reused below to build
        // the expected label and the VotingDistrict text.
        var senate = Assert.Single(districts, d => d.district_type == "STATE_UPPER");
        Assert.Equal("TX", senate.state);
        Assert.Equal($"TX State Senate District {senate.district_id}", senate.label);
        Assert.Equal($"TX-{senate.district_id}", senate.VotingDistrict());
        Assert.Single(districts, d => d.district_type == "SCHOOL");
        Assert.Contains(officials, o => o.office.district.district_type == "STATE_UPPER" && o.office.district.district_id == senate.district_id && o.office.representing_state == "TX");

        using var cache = DbContextFactory.NewContext<VgCacheContext>();
        // Legislative and official replies are cached under an empty district type, and the school
        // reply under "School", so these Finds use exactly those key parts.
        Assert.Contains(senate.label, cache.CacheCiceroNonGeoTs.Find((byte)CiceroQuery.Api.Legislative_District, lat, lon, "").JsonResult);
        Assert.Contains("SCHOOL", cache.CacheCiceroNonGeoTs.Find((byte)CiceroQuery.Api.NonLegislative_District, lat, lon, "School").JsonResult);
        Assert.NotNull(cache.CacheCiceroNonGeoTs.Find((byte)CiceroQuery.Api.Official, lat, lon, ""));
    }

    [Fact]
    public void CacheComesFirstAndNothingFoundGivesNull()
    {
        using var scope = TestHost.Provider.CreateScope();
        // A position no district covers, with replies stored for it beforehand.
        decimal lat = 1.23456789m, lon = 2.5m;
        using (var cache = DbContextFactory.NewContext<VgCacheContext>())
        {
            // One stored legislative reply holds a single lower-chamber district with a blank id,
            // and one stored school reply holds an empty district list.
            cache.CacheCiceroNonGeoTs.AddRange(
                new CacheCiceroNonGeoT
                {
                    CacheApiCallTypeK = (byte)CiceroQuery.Api.Legislative_District, Latitude = lat, Longitude = lon, DistrictType = "", CacheDateTime = DateTime.Now,
                    JsonResult = """{"response":{"errors":[],"messages":[],"results":{"districts":[{"district_type":"STATE_LOWER","district_id":"","state":"ND","label":"Stored","ocd_id":"ocd-division/country:us/state:nd"}]}}}"""
                },
                new CacheCiceroNonGeoT
                {
                    CacheApiCallTypeK = (byte)CiceroQuery.Api.NonLegislative_District, Latitude = lat, Longitude = lon, DistrictType = "School", CacheDateTime = DateTime.Now,
                    JsonResult = """{"response":{"errors":[],"messages":[],"results":{"districts":[]}}}"""
                });
            cache.SaveChanges();
        }

        var stored = Cicero.GetNonGeoCodedDistricts(new CiceroQuery(lat, lon, CiceroQuery.Api.Legislative_District), "ND", DateTime.Today);
        // UseCache: false bypasses the stored reply, and the live service has nothing at this
        // position, so the result is null.
        var fresh = Cicero.GetNonGeoCodedLD(new CiceroQuery(lat, lon, CiceroQuery.Api.Legislative_District), UseCache: false);

        // The stored reply is used; a blank lower-chamber id becomes "1".
        var district = Assert.Single(stored);
        Assert.Equal(("Stored", "1", "ND-1"), (district.label, district.district_id, district.VotingDistrict()));
        Assert.Null(fresh);
        Assert.Null(Cicero.GetNonGeoCodedLD(new CiceroQuery(lat, lon, CiceroQuery.Api.Legislative_District)));
        // No official reply is stored for this position, and the live call finds nothing, so the
        // list is empty instead of null.
        Assert.Empty(Cicero.GetNonGeoCodedOfficials(new CiceroQuery(lat, lon, CiceroQuery.Api.Official)));
        // An error reply throws rather than being passed on as data.
        Assert.ThrowsAny<Exception>(() => Cicero.GetCiceroAPIJsonAsync("legislative_district", "&lat=north").GetAwaiter().GetResult());
    }
}
