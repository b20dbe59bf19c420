/*
 * These tests run the census service against a matched address, an unmatched place and an unknown
 * benchmark. They also check that the district-name trim removes suffixes from the suffix lookup.
 * For a matched address the service is expected to return five districts in a fixed office-type
 * order, all for the state of the address and the census source. The trim test first seeds two
 * suffixes with adjacent process orders, then reloads the suffix lookup so that the service sees
 * them.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Services;
using PRIVEMEX.Libs.Census;
using Xunit;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Tests;

public class CensusTests
{
    [Fact]
    public async Task DistrictsOfTheMatchedAddress()
    {
        using var scope = TestHost.Provider.CreateScope();
        var census = scope.Get<ICensusService>();

        var districts = await census.GetVotingDistricts("45 Census Ct, Tyler, TX 75701", "Public_AR_Current", "Current_Current");
        // A place with no street address yields no districts instead of an error.
        var unmatched = await census.GetVotingDistricts("Tyler, Texas", "4", "4");

        // The order matters: index 0 is the county and index 2 is the city, which the next
        // assertions rely on.
        Assert.Equal([OfficeType.County, OfficeType.JudicialCounty, OfficeType.City, OfficeType.JudicialCity, OfficeType.SchoolBoard], districts.Select(d => d.OfficeTypeK));
        Assert.All(districts, d => Assert.Equal(("TX", "Census"), (d.StateK, d.SourceName)));
        // DistrictValue holds the bare place name, while DistrictName keeps the wording that
        // includes "County" or "city".
        Assert.Equal(("Tyler", "Tyler County"), (districts[0].DistrictValue, districts[0].DistrictName));
        Assert.Equal(("Tyler", "Tyler city"), (districts[2].DistrictValue, districts[2].DistrictName));
        Assert.Empty(unmatched);
        // An unknown benchmark makes the service throw HttpRequestException instead of returning
        // an empty list.
        await Assert.ThrowsAsync<HttpRequestException>(() => census.GetVotingDistricts("45 Census Ct, Tyler, TX 75701", "NoSuchBenchmark", "Current_Current"));
    }

    [Fact]
    public void NameTrimRemovesSuffixesInProcessOrder()
    {
        using var scope = TestHost.Provider.CreateScope();
        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            // The seed is added only once, so repeated runs against the shared database do not
            // duplicate the suffixes.
            if (!vg.VotingDistrictSuffixNs.Any(s => s.Text == "Quorum School District"))
            {
                vg.VotingDistrictSuffixNs.AddRange(
                    new VotingDistrictSuffixN { Text = "Quorum School District", ProcessOrder = 901, CreatedDateTime = DateTime.Now },
                    new VotingDistrictSuffixN { Text = "School District", ProcessOrder = 902, CreatedDateTime = DateTime.Now });
                vg.SaveChanges();
            }
        }
        // The suffix lookup is reloaded so that rows added through the context above are seen by
        // the trim.
        scope.Get<ILookupService>().LoadLookup(LookupType.VotingDistrictSuffixs);
        var census = scope.Get<ICensusService>();

        // The longer suffix goes first, else "School District" would leave "Quorum" behind.
        Assert.Equal("Vale", census.VotingDistrictNameTrim("Vale Quorum School District"));
        // A suffix in the middle is removed and the words on either side are joined with one
        // space.
        Assert.Equal("Vale Hill", census.VotingDistrictNameTrim("Vale School District Hill"));
        // A null name gives null back instead of throwing.
        Assert.Null(census.VotingDistrictNameTrim(null));
    }
}
