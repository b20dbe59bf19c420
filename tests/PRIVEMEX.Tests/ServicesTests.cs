using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.StackExchangeRedis;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using PRIVEMEX.Data.Services;
using PRIVEMEX.Libs;
using StackExchange.Redis;
using Xunit;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Tests;

public class ServicesTests
{
    /// <summary>
    /// Appends the first 8 hex digits of a new GUID. Format "N" has no dashes, so Unique("u") is
    /// "u" followed by 8 characters.
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    private static T Row<T>(DbContext context, T row) where T : class
    {
        // Walks the EF model's string properties that are required and backed by a CLR property,
        // and replaces each null value with an empty string. Values already set are kept, so a row
        // built with only a few fields can still be inserted.
        foreach (var property in context.Model.FindEntityType(typeof(T))!.GetProperties().Where(p => p.ClrType == typeof(string) && !p.IsNullable && p.PropertyInfo != null))
            property.PropertyInfo!.SetValue(row, property.PropertyInfo.GetValue(row) ?? "");
        return row;
    }

    private static void AddOnce<T>(VGContext vg, Func<T, bool> exists, T row) where T : class
    {
        // The predicate is a Func, so the whole set is pulled into memory and tested there. The
        // row is added only when nothing matches, which lets reruns skip fixed keys such as "DC"
        // that an earlier run already stored. Nothing is saved here; the caller calls SaveChanges.
        if (!vg.Set<T>().AsEnumerable().Any(exists)) vg.Add(Row(vg, row));
    }

    [Fact]
    public async Task LookupsLoadTheStoredRowsAndTheCacheListsAndRemovesItsKeys()
    {
        using var scope = TestHost.Provider.CreateScope();
        var lookups = scope.Get<ILookupService>();
        var tag = Unique("u");
        var urlTypes = scope.Get<ILookupRepository>();
        // URL types go in through the repository and PAC markers straight through VGContext. Both
        // are read back only after LoadLookup.
        await urlTypes.UpsertAsync(new UrlTypeModel { UrlTypeName = "Website " + tag, IsActive = true });
        await urlTypes.UpsertAsync(new UrlTypeModel { UrlTypeName = "Blog " + tag, IsActive = true });
        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            vg.PacMarkerTs.AddRange(new PacMarkerT { Marker = "PAC " + tag }, new PacMarkerT { Marker = "Committee " + tag });
            vg.SaveChanges();
        }

        lookups.LoadLookup(LookupType.UrlTypes);
        lookups.LoadLookup(LookupType.PacMarkers);
        Assert.Equal(new[] { "Blog " + tag, "Website " + tag }, lookups.UrlTypes.Where(x => x.UrlTypeName.EndsWith(tag)).Select(x => x.UrlTypeName).OrderBy(x => x));
        // No ordering is applied here, so the loaded PacMarkers list must already have Committee
        // ahead of PAC, even though PAC was added first.
        Assert.Equal(new[] { "Committee " + tag, "PAC " + tag }, lookups.PacMarkers.Where(x => x.EndsWith(tag)));
        Assert.Contains(lookups.Events, x => x.EventK == (int)Event.Voter_ApplySignup);
        // The note types come in this fixed order, and the dictionary below is keyed by the enum's
        // int value.
        Assert.Equal(new[] { "Con", "Pro", "Neutral" }, lookups.BallotMeasureNoteTypes.Select(x => x.Text));
        Assert.Equal("Pro", lookups.DictBallotMeasureNoteTypes[(int)BallotMeasureNoteType.Pro].Text);
        Assert.Equal(new[] { "Pro" }, (await scope.Get<IBallotMeasureRepository>().GetAsync((BallotMeasureNoteTypeN n) => n.BallotMeasureNoteTypeK == (int)BallotMeasureNoteType.Pro)).Select(n => n.Text));
        lookups.LoadAll();
        Assert.StartsWith("data:image/png", lookups.DefaultProfileImageUrl);

        // The helpers the host configures with the lookups: bot check, reset link, cached scores.
        using (var history = DbContextFactory.NewContext<VgHistoryContext>())
        {
            history.WebBotTs.Add(new WebBotT { BrowserMoniker = "Crawler " + tag });
            history.SaveChanges();
        }
        lookups.LoadLookup(LookupType.WebBot);
        // A user agent that contains the stored moniker counts as a bot; the same agent without
        // the moniker doesn't.
        Assert.True(WebUtil.IsBotSignature(new BrowserInfo { UserAgent = "Mozilla Crawler " + tag, IPAddress = "10.0.0.1" }));
        Assert.False(WebUtil.IsBotSignature(new BrowserInfo { UserAgent = "Mozilla " + tag, IPAddress = "10.0.0.1" }));
        var person = new PersonModel { PersK = 5 };
        // The link is the base URL, then "ResetPassword/", the person's ResetCode, "/" and an
        // encrypted segment. ResetCode is read only after the call, so the call fills it in. The
        // last segment decrypts back to PersK 5.
        var link = Security.GetPasswordResetURL(person, "https://vg.example/");
        Assert.StartsWith($"https://vg.example/ResetPassword/{person.ResetCode}/", link);
        Assert.Equal(5, Security.GetPersKFromResetEncrypted(link.Split('/')[^1]));
        // A person with no cached scores ends up with an empty list, not a null one, since
        // Assert.Empty needs a collection.
        CanCacheUtil.LoadCachedAutoScores(person);
        Assert.Empty(person.CacheCanScoreTs);
        // Divisions round in the middle.
        Assert.Equal((3, 3, 2), (MathUtil.DivRound(8, 3), MathUtil.DivRound(5, 2), MathUtil.DivRound(7, 3)));
        // The rounded percentage: 2/3 is 66.7%, which gives 67, and 1/3 is 33.3%, which gives 33.
        Assert.Equal((67, 33), (MathUtil.DivPercent(2, 3), MathUtil.DivPercent(1, 3)));

        var cache = scope.Get<IDistributedCacheService>();
        // The keys are written straight into Redis, not through the service, and GetKeysAsync
        // still lists them under the names written.
        using var redis = await ConnectionMultiplexer.ConnectAsync("127.0.0.1:6379");
        await redis.GetDatabase().StringSetAsync(tag + ":a", "1");
        await redis.GetDatabase().StringSetAsync(tag + ":b", "2");
        Assert.Equal(new[] { tag + ":a", tag + ":b" }, (await cache.GetKeysAsync()).Where(x => x.StartsWith(tag)).OrderBy(x => x));
        await cache.RemoveAsync(new[] { tag + ":a" });
        Assert.Equal(new[] { tag + ":b" }, (await cache.GetKeysAsync()).Where(x => x.StartsWith(tag)));
        // The last key is removed so that the shared Redis keeps no test data.
        await cache.RemoveAsync(new[] { tag + ":b" });
    }

    [Fact]
    public void StatesAddressTypesAndOfficeCodesFollowTheirFilters()
    {
        using var scope = TestHost.Provider.CreateScope();
        var lookups = scope.Get<ILookupService>();
        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            AddOnce(vg, x => x.StateK == "DC", new StateNT { StateK = "DC", Text = "District of Columbia", FipsCode = 11 });
            AddOnce(vg, x => x.StateK == "OK", new StateNT { StateK = "OK", Text = "Oklahoma", FipsCode = 40 });
            AddOnce(vg, x => x.StateK == "PR", new StateNT { StateK = "PR", Text = "Puerto Rico", FipsCode = 72 });
            AddOnce(vg, x => x.AddrTypeK == "PH", new AddrTypeN { AddrTypeK = "PH", Text = "Phone - Home" });
            AddOnce(vg, x => x.AddrTypeK == "EW", new AddrTypeN { AddrTypeK = "EW", Text = "E-mail - Work" });
            AddOnce(vg, x => x.AddrTypeK == "AM", new AddrTypeN { AddrTypeK = "AM", Text = "Address - Mailing" });
            AddOnce(vg, x => x.CodeK == "[[district-th]]", new EmailSubsCodeN { CodeK = "[[district-th]]", TypeK = "O", Text = "District ordinal" });
            AddOnce(vg, x => x.CodeK == "[[county]]", new EmailSubsCodeN { CodeK = "[[county]]", TypeK = "O", Text = "County" });
            vg.SaveChanges();
        }
        // All eight lookups are reloaded after the inserts, so their lists include the rows added
        // above.
        foreach (var type in new[] { LookupType.USStates, LookupType.DictUSStates, LookupType.DictAllUSStates, LookupType.AddrTypes, LookupType.AddressAddrTypes,
                     LookupType.EmailAddrTypes, LookupType.PhoneAddrTypes, LookupType.EmailSubstitutionCodes })
            lookups.LoadLookup(type);

        Assert.Contains(lookups.USStates, x => x.StateK == "OK");
        // USStates and DictUSStates leave out DC, PR and the "--" entry, while DictAllUSStates
        // keeps DC and PR.
        Assert.DoesNotContain(lookups.USStates, x => x.StateK is "DC" or "PR" or "--");
        Assert.True(lookups.DictUSStates.ContainsKey("OK") && !lookups.DictUSStates.ContainsKey("DC"));
        Assert.True(lookups.DictAllUSStates.ContainsKey("DC") && lookups.DictAllUSStates.ContainsKey("PR"));

        // Each filtered address-type list starts with "--" and then keeps only its own kind: PH
        // for phone, EW for e-mail and AM for mailing address. The Where keeps just these four
        // keys, so other rows don't affect the comparison.
        Assert.Equal(new[] { "--", "PH" }, lookups.PhoneAddrTypes.Select(x => x.AddrTypeK).Where(x => x is "--" or "PH" or "EW" or "AM"));
        Assert.Equal(new[] { "--", "EW" }, lookups.EmailAddrTypes.Select(x => x.AddrTypeK).Where(x => x is "--" or "PH" or "EW" or "AM"));
        Assert.Equal(new[] { "--", "AM" }, lookups.AddressAddrTypes.Select(x => x.AddrTypeK).Where(x => x is "--" or "PH" or "EW" or "AM"));
        // AddrTypeTrim returns the text after the kind prefix, so "Phone - Home" becomes "Home".
        Assert.Equal("Home", lookups.AddrTypeTrim("PH"));
        Assert.Equal("Work", lookups.AddrTypeTrim("EW"));

        // Codes come back in the order they appear, with "[[district-th]]" reported as
        // "[[district]]". A title with no codes gives an empty list, and an unknown code throws
        // with that code named in the message.
        Assert.Equal(new[] { "[[county]]", "[[district]]" }, lookups.GetOfficeSubstCodes("[[county]] Judge, [[district-th]] Court"));
        Assert.Empty(lookups.GetOfficeSubstCodes("Governor"));
        Assert.Equal("Invalid Substitution Code starting at '[[bad]]'",
            Assert.Throws<ArgumentException>(() => lookups.GetOfficeSubstCodes("Judge [[bad]]")).Message);
    }

    [Fact]
    public async Task CacheClearsOnlyItsOwnPrefixAndRefusesWorkAfterDispose()
    {
        // The prefix ends in ":", and a key outside it is written too, to show that listing and
        // clearing stay inside the prefix.
        var prefix = Unique("inst") + ":";
        var outside = Unique("other") + ":k";
        using var redis = await ConnectionMultiplexer.ConnectAsync("127.0.0.1:6379");
        var db = redis.GetDatabase();
        await db.StringSetAsync(prefix + "one", "1");
        await db.StringSetAsync(prefix + "two", "2");
        await db.StringSetAsync(outside, "3");
        // The service is built directly with InstanceName set to the prefix, and GetKeysAsync
        // returns "one" and "two" with the prefix stripped.
        var cache = new DistributedCacheService(Options.Create(new RedisCacheOptions { Configuration = "127.0.0.1:6379", InstanceName = prefix }));

        Assert.Equal(new[] { "one", "two" }, (await cache.GetKeysAsync()).OrderBy(x => x));
        await cache.RemoveAsync((await cache.GetKeysAsync()).Where(x => x == "one").ToArray());
        Assert.Equal(new[] { "two" }, await cache.GetKeysAsync());
        await Assert.ThrowsAsync<ArgumentNullException>(() => cache.RemoveAsync(null!));
        // ClearAsync empties the prefix but leaves the outside key, which is then deleted by hand.
        await cache.ClearAsync();
        Assert.Empty(await cache.GetKeysAsync());
        Assert.True(await db.KeyExistsAsync(outside));
        await db.KeyDeleteAsync(outside);

        // After Dispose, a further call such as GetKeysAsync throws ObjectDisposedException.
        cache.Dispose();
        await Assert.ThrowsAsync<ObjectDisposedException>(() => cache.GetKeysAsync());
    }
}
