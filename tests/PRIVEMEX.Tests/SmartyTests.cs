/*
 * Checks the address service from a scope of the shared test host. An exact address should give
 * one suggestion and a normalized result with its street, city, state, zip, county and a latitude.
 * Blank, PO box or city-only input should give null or no suggestions.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Libs.Smarty;
using Xunit;

namespace PRIVEMEX.Tests;

public class SmartyTests
{
    [Fact]
    public void AutocompleteAndNormalize()
    {
        using var scope = TestHost.Provider.CreateScope();
        var smarty = scope.Get<ISmartyService>();

        var suggestions = smarty.GetAddresses("34 Smarty St, Odessa, TX 79761");
        // The extra spaces in this input are expected to collapse, so the normalized street, city
        // and zip match the single-spaced suggestion.
        var normalized = smarty.GetNormalizedAddress("34  Smarty St,  Odessa, TX 79761");

        Assert.Equal(["34 Smarty St, Odessa, TX 79761"], suggestions);
        Assert.Equal(("Smarty Streets API", "34 Smarty St Odessa, TX 79761", "34 Smarty St", "Odessa", "TX", "79761", "Odessa County"),
            (normalized.Source, normalized.NormalizedAddress, normalized.StreetAddress, normalized.City, normalized.State, normalized.Zip, normalized.County));
        Assert.NotEmpty(normalized.Lat);
    }

    [Fact]
    public void BlankPoBoxAndUnreadableInputGiveNothing()
    {
        using var scope = TestHost.Provider.CreateScope();
        var smarty = scope.Get<ISmartyService>();

        Assert.Null(smarty.GetNormalizedAddress(" \t "));
        Assert.Null(smarty.GetNormalizedAddress("PO Box 3, Odessa, TX 79761"));
        Assert.Null(smarty.GetNormalizedAddress("Odessa"));
        Assert.Empty(smarty.GetAddresses("Odessa"));
    }
}
