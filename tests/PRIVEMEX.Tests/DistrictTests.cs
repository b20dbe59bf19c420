/*
 * Integration tests for the voting-district service, each resolving it from a fresh scope of the
 * shared test host. The first test looks up an address's districts, which come from three sources
 * ("priveMex", "Census" and "Cicero"). It then checks that the same districts come back from the
 * cache. The second test seeds the cache itself and checks that cached rows answer only for their
 * own year. The third test points the Census base URL at a failing path through an environment
 * variable and checks that districts found during that outage are not cached. Each test uses its
 * own address and year, so rows one test caches cannot satisfy another.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Libs.Services;
using PRIVEMEX.Libs.VotingDistricts;
using Xunit;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Tests;

public class DistrictTests
{
    [Fact]
    public async Task CensusAndCiceroDistrictsAreMergedAndCached()
    {
        using var scope = TestHost.Provider.CreateScope();
        var service = scope.Get<IVotingDistrictService>();
        // The raw address goes through the address service first, because both GetDistricts and
        // the cache lookup work on the normalized form.
        var address = scope.Get<IAddressService>().GetNormalizedAddress("78 District Dr, Abilene, TX 79601");
        var electionDay = new DateTime(2026, 11, 3);

        var districts = await service.GetDistricts(address, electionDay);
        // The cache is read with the normalized address string, so this passes only if
        // GetDistricts stored its rows under that string and the election day's year.
        var cached = await service.GetCachedDistricts(address.NormalizedAddress, electionDay);

        Assert.Contains(districts, d => d.OfficeTypeK == OfficeType.PresVP && d.SourceName == "priveMex");
        Assert.Contains(districts, d => d.OfficeTypeK == OfficeType.County && d.DistrictValue == "Abilene" && d.SourceName == "Census");
        Assert.Contains(districts, d => d.OfficeTypeK == OfficeType.StateSenate && d.DistrictName == $"TX State Senate District {d.DistrictValue}" && d.SourceName == "Cicero");
        // The congressional VotingDistrict is the state code, a dash and the last word of
        // DistrictName. A name ending in "District 19" would give "TX-19".
        Assert.Contains(districts, d => d.OfficeTypeK == OfficeType.UsCongress && d.VotingDistrict == $"TX-{d.DistrictName.Split(' ').Last()}");
        // The cache holds one row per office type.
        Assert.Equal(districts.Select(d => d.OfficeTypeK).Distinct().Order(), cached.Select(d => d.OfficeTypeK).Order());
        // A cached county row keeps the Census value, gains a name made of that value plus "
        // County" and carries the state code.
        Assert.Contains(cached, d => d.OfficeTypeK == OfficeType.County && d.DistrictValue == "Abilene" && d.DistrictName == "Abilene County" && d.StateK == "TX");
    }

    [Fact]
    public async Task CachedRowsServeTheirYearOnly()
    {
        using var scope = TestHost.Provider.CreateScope();
        var service = scope.Get<IVotingDistrictService>();
        const string address = "9 Cache Row, Lufkin, TX 75901";
        // The year is passed as the string "2031", so any effective date in 2031 reaches this row.
        // The model sets only state, office type, value and name.
        await service.CacheDistricts(address, "2031", [new VotingDistrictModel { StateK = "TX", OfficeTypeK = OfficeType.County, DistrictValue = "Stored", DistrictName = "Stored County" }]);

        // The state is given here, which is what adds the state's common districts to the cached
        // row.
        var cachedYear = await service.GetDistricts(new VotingDistrictRequestModel { Address = address, StateK = "TX", EffectiveDate = new DateTime(2031, 3, 1) });
        // No row is cached for 2032 and no state is given, so this call fetches from the sources.
        var otherYear = await service.GetDistricts(new VotingDistrictRequestModel { Address = address, EffectiveDate = new DateTime(2032, 3, 1) });

        // The cached year gets the common districts (one U.S. Senate entry and no state-wide House
        // district) and the stored row, and nothing fetched.
        Assert.Equal(5, cachedYear.Count);
        Assert.Single(cachedYear, d => d.OfficeTypeK == OfficeType.UsSenate);
        Assert.DoesNotContain(cachedYear, d => d.OfficeTypeK == OfficeType.UsCongress);
        Assert.Single(cachedYear, d => d.OfficeTypeK == OfficeType.County && d.DistrictValue == "Stored");
        // Another year is fetched; without a state only the national common district is added.
        Assert.Contains(otherYear, d => d.OfficeTypeK == OfficeType.County && d.DistrictValue == "Lufkin" && d.SourceName == "Census");
        Assert.Single(otherYear, d => d.SourceName == "priveMex");
        // The cast selects the overload taking a request model. A null request is rejected with
        // ArgumentNullException rather than answered.
        await Assert.ThrowsAsync<ArgumentNullException>(() => service.GetDistricts((VotingDistrictRequestModel)null));
    }

    [Fact]
    public async Task DistrictsFoundDuringACensusOutageAreNotCached()
    {
        using var scope = TestHost.Provider.CreateScope();
        var service = scope.Get<IVotingDistrictService>();
        // A random house number keeps this address from matching a row cached by an earlier run.
        // The year 2033 is not used by the other tests.
        var request = new VotingDistrictRequestModel { Address = $"{Random.Shared.Next(10, 9999)} Outage Ln, Tyler, TX 75701", StateK = "TX", EffectiveDate = new DateTime(2033, 3, 1) };
        var censusUrl = Environment.GetEnvironmentVariable("CENSUS_BASE_URL");
        // Appending "down/" to the base URL makes every Census request in this block fail. The
        // service still answers with districts from the other sources.
        Environment.SetEnvironmentVariable("CENSUS_BASE_URL", censusUrl + "down/");
        try
        {
            Assert.DoesNotContain(await service.GetDistricts(request), d => d.SourceName == "Census");
        }
        finally
        {
            // The variable is process-wide and the other tests read it too, so it is restored in
            // finally even when the assertion fails.
            Environment.SetEnvironmentVariable("CENSUS_BASE_URL", censusUrl);
        }

        // The same request now reaches Census. Census rows appear only because nothing was cached
        // during the outage; a cached result would have been served without them.
        Assert.Contains(await service.GetDistricts(request), d => d.OfficeTypeK == OfficeType.County && d.SourceName == "Census");
    }
}
