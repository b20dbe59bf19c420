/*
 * These tests write rows through the cache, contribution and prayer-list repositories and read
 * them back from the shared test database. Each test builds a scope from TestHost.Provider,
 * resolves its repository, and tags its rows with a random suffix from Unique so that rows left by
 * earlier runs do not match. Upserts are checked for inserting once and then updating the same
 * row, and lookups are checked against the stored key. Deletes are checked for needing the whole
 * key. Lookup lists are checked for being rebuilt after new rows are added straight through a
 * context.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.PFL;
using PRIVEMEX.Data.Db.VgCache;
using PRIVEMEX.Data.Db.VgContribs;
using PRIVEMEX.Data.Models.PFL;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Data.Repositories.PFL;
using PRIVEMEX.Data.Repositories.VgCache;
using PRIVEMEX.Data.Repositories.VgContribs;
using PRIVEMEX.Data.Services;
using Xunit;

namespace PRIVEMEX.Tests;

public class CacheContribsPflTests
{
    /// <summary>
    /// Appends the first 10 hex digits of a new GUID in "N" format (32 digits, no hyphens), so
    /// Unique("Smith ") gives "Smith " plus 10 characters that differ on each call.
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..10];

    /// <summary>
    /// Inserts contribution entities directly through a context, because the test needs rows for
    /// the repository to update, and returns their generated keys in the order given.
    /// </summary>
    private static List<int> AddEntities(params (string name, string city)[] entities)
    {
        // The provider is read and discarded only so that the test host is built before
        // DbContextFactory makes a context.
        _ = TestHost.Provider;
        using var contribs = DbContextFactory.NewContext<VgContribsContext>();
        var rows = entities.Select(x => new ExEntityT { ExName = x.name, ExCity = x.city, ExState = "TX", StateK = "TX" }).ToList();
        // The required texts the test does not name are stored empty.
        foreach (var property in contribs.Model.FindEntityType(typeof(ExEntityT))!.GetProperties().Where(p => p.ClrType == typeof(string) && !p.IsNullable))
            rows.ForEach(row => property.PropertyInfo!.SetValue(row, property.PropertyInfo.GetValue(row) ?? ""));
        contribs.ExEntityTs.AddRange(rows);
        // SaveChanges fills each row's ExEntityK from the database, and the next line reads those
        // keys back from the same objects.
        contribs.SaveChanges();
        return rows.Select(x => x.ExEntityK).ToList();
    }

    [Fact]
    public async Task CachedLookupsContributionEntitiesAndPflSubscribersAreStoredAndReadBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var cache = scope.Get<PriveMexCacheRepository>();
        var address = Unique("1 Main St ");
        // Both census rows share the address but differ in benchmark and vintage, so the second
        // upsert adds a row instead of replacing the first, as the count of 2 below shows.
        await cache.UpsertAsync(new CacheCensusModel { SingleLineAddress = address, Benchmark = "Public_AR_Current", Vintage = "Current_Current", JsonResult = "{\"a\":1}", StateK = "TX", MatchedSingleLineAddress = "1 MAIN ST" });
        await cache.UpsertAsync(new CacheCensusModel { SingleLineAddress = address, Benchmark = "Public_AR_Census2020", Vintage = "Census2020_Census2020", JsonResult = "{\"a\":2}", StateK = "TX", MatchedSingleLineAddress = "1 MAIN ST" });
        Assert.Equal("{\"a\":2}", cache.Find(address, "Public_AR_Census2020", "Census2020_Census2020").JsonResult);
        Assert.Equal(2, cache.Get(new List<Expression<Func<CacheCensusT, bool>>> { x => x.SingleLineAddress == address }).Count());
        // The normalized address is stored first, and the search address then points at it by its
        // NormalizedAddress text, so FindSearchAddress followed by FindNormalizedAddress chains
        // from the search text to the city.
        await cache.UpsertAsync(new NormalizedAddressModel { NormalizedAddress = address, Lat = "30.1", Long = "-97.7", StreetAddress = "1 Main St", City = "Austin", State = "TX", Zip = "78701", Source = "test" });
        await cache.UpsertAsync(new SearchAddressModel { SearchAddress = address + " austin", NormalizedAddress = address });
        Assert.Equal("Austin", cache.FindNormalizedAddress(cache.FindSearchAddress(address + " austin").NormalizedAddress).City);

        var contribs = scope.Get<PriveMexContribsRepository>();
        var name = Unique("Smith ");
        // Two entities share one unique name so that the name alone selects exactly these two
        // rows.
        var keys = AddEntities((name, "Waco"), (name, "Austin"));
        // The extra key -1 matches no row, so the returned count of 2 counts only rows that were
        // actually updated.
        Assert.Equal(2, await contribs.AssignDisplayNameToEntity(new DonorModel { DonK = 77 }, keys.Append(-1).ToList()));
        var entities = await contribs.GetAsync(keys);
        // The expected city order is the reverse of the insert order, so the assertion depends on
        // the order in which GetAsync returns rows, not on the order of the keys passed in.
        Assert.Equal(new[] { "Austin", "Waco" }, entities.Select(x => x!.ExCity));
        Assert.All(entities, x => Assert.Equal(77, x!.DonK));

        var pfl = scope.Get<IPflRepository>();
        var ann = Unique("ann") + "@example.org";
        var bob = Unique("bob") + "@example.org";
        await pfl.UpsertAsync(new PflSubscriberModel { EmailAddress = ann, FirstName = "Ann", IsValid = true, InvalidationReason = "none" });
        await pfl.UpsertAsync(new PflSubscriberModel { EmailAddress = bob, FirstName = "Bob", IsValid = true });
        Assert.Equal("none", (await pfl.GetByIDAsync(ann)).InvalidationReason);
        // The names are sorted before comparison, so the assertion does not depend on the order
        // GetAsync returns.
        Assert.Equal(new[] { "Ann", "Bob" }, (await pfl.GetAsync(new List<Expression<Func<SubscriberT, bool>>> { x => x.EmailAddress == ann || x.EmailAddress == bob }))
            .Select(x => x.FirstName).OrderBy(x => x));
    }

    [Fact]
    public async Task CacheUpsertsStampOnlyNewRowsAndDeletesFindRowsByTheirWholeKey()
    {
        using var scope = TestHost.Provider.CreateScope();
        var cache = scope.Get<PriveMexCacheRepository>();
        var address = Unique("9 Elm ");
        var district = new CacheVotingDistrictModel { SingleLineAddress = address, TimePeriod = "2026", OfficeTypeK = 5, StateK = "TX", Value = "12" };
        // UpsertAsync writes the stamp back onto the model object, which is why the check reads
        // district.CacheDateTime right after the call.
        await cache.UpsertAsync(district);
        var stamped = district.CacheDateTime;
        Assert.True(stamped > DateTime.UtcNow.AddMinutes(-5));
        district.Value = "13";
        // An explicit old stamp is set before UpdateAsync to show that update, unlike the first
        // upsert, stores the caller's timestamp instead of replacing it.
        district.CacheDateTime = new DateTime(2020, 1, 1);
        await cache.UpdateAsync(district);
        var read = cache.Find(address, "2026", 5);
        Assert.Equal(("13", new DateTime(2020, 1, 1)), (read.Value, read.CacheDateTime));
        // A different TimePeriod with the same address and office type finds nothing, so
        // TimePeriod is part of the lookup key.
        Assert.Null(cache.Find(address, "2024", 5));
        // Deleting with the wrong TimePeriod must leave the stored row in place, which the next
        // assertion checks.
        cache.Delete(new CacheVotingDistrictModel { SingleLineAddress = address, TimePeriod = "2024", OfficeTypeK = 5 });
        Assert.NotNull(cache.Find(address, "2026", 5));
        cache.Delete(district);
        Assert.Null(cache.Find(address, "2026", 5));

        var cicero = new CacheCiceroModel
        {
            CacheApiCallTypeK = 1, State = "TX", City = "Austin", Address = address, Zip = "78701", SingleLineAddress = address, DistrictType = "STATE_LOWER",
            JsonResult = "{}", MatchedAddress = "m", MatchedCity = "m", MatchedState = "TX", MatchedZip = "78701", MatchedSingleLineAddress = "m",
        };
        await cache.InsertAsync(cicero);
        cicero.JsonResult = "{\"d\":1}";
        // The upsert after InsertAsync changes the same row, as the Single check shows, instead of
        // adding a second one.
        await cache.UpsertAsync(cicero);
        // Find takes all seven key parts: call type, state, city, address, zip, single-line
        // address and district type.
        Assert.Equal("{\"d\":1}", cache.Find(1, "TX", "Austin", address, "78701", address, "STATE_LOWER").JsonResult);
        Assert.Single(await cache.GetAsync(new List<Expression<Func<CacheCiceroT, bool>>> { x => x.Address == address }));
        cache.Delete(cicero);
        Assert.Empty(cache.Get(new List<Expression<Func<CacheCiceroT, bool>>> { x => x.Address == address }));

        var statK = Unique("Stat");
        await cache.InsertCacheStat(new CacheStatModel { CacheStatK = statK, LastPublishDate = new DateTime(2026, 1, 1) });
        await cache.UpdateCacheStat(new CacheStatModel { CacheStatK = statK, LastPublishDate = new DateTime(2026, 2, 1) });
        // The key is looked up upper-cased and still finds the row inserted under the mixed-case
        // key.
        Assert.Equal(new DateTime(2026, 2, 1), cache.GetCacheStatByID(statK.ToUpper()).LastPublishDate);
        // The stat is deleted with only its key set, so no other field is needed to find it.
        cache.DeleteCacheStat(new CacheStatModel { CacheStatK = statK });
        Assert.Empty(await cache.GetCacheStatAsync(x => x.CacheStatK == statK));
    }

    [Fact]
    public async Task TranslationUpsertKeepsItsCreationTimeOnUpdateAndDeletes()
    {
        using var scope = TestHost.Provider.CreateScope();
        var cache = scope.Get<PriveMexCacheRepository>();
        var source = Unique("Hello ");
        var translation = new CacheTranslationModel
        {
            SourceText = source, TargetText = "Hola", SourceLanguage = "en", TargetLanguage = "es",
            SourceTextHash = CacheTranslationModel.ComputeHash(source), SourceTextTruncated = CacheTranslationModel.TruncateText(source),
        };
        await cache.UpsertAsync(translation);
        // The first upsert writes the generated key back onto the model, so the second upsert
        // works on a model that already carries its key.
        Assert.True(translation.CacheTranslationK > 0);
        var created = translation.CreatedAt;
        translation.TargetText = "Hola!";
        await cache.UpsertAsync(translation);
        var stored = (await cache.GetAsync(new List<Expression<Func<CacheTranslationT, bool>>> { x => x.SourceText == source })).Single();
        Assert.Equal("Hola!", stored.TargetText);
        // CreatedAt must survive the second upsert unchanged, while UpdatedAt may only move
        // forward from it.
        Assert.Equal(created, stored.CreatedAt);
        Assert.True(stored.UpdatedAt >= created);
        cache.Delete(stored);
        Assert.Empty(await cache.GetAsync(new List<Expression<Func<CacheTranslationT, bool>>> { x => x.SourceText == source }));
    }

    [Fact]
    public async Task PflSubscribersMatchOnTheirAddressAndTheLookupsReloadAfterAReset()
    {
        using var scope = TestHost.Provider.CreateScope();
        var pfl = scope.Get<IPflRepository>();
        var email = Unique("cy") + "@example.org";
        await pfl.UpsertAsync(new PflSubscriberModel { EmailAddress = email, FirstName = "Cy", City = "Waco", IsValid = true });
        // The second upsert for the same email replaces the name, validity and reason stored by
        // the first.
        await pfl.UpsertAsync(new PflSubscriberModel { EmailAddress = email, FirstName = "Cyrus", IsValid = false, InvalidationReason = "bounced" });
        var stored = pfl.GetByID(email);
        Assert.Equal(("Cyrus", false, "bounced"), (stored.FirstName, stored.IsValid, stored.InvalidationReason));
        pfl.Delete(stored);
        Assert.Null(await pfl.GetByIDAsync(email));

        var lookups = scope.Get<IPflLookupService>();
        // The lookup is read once before the new row exists, so the later reads only pass if
        // ResetAll really discards the list already loaded.
        _ = lookups.HowFounds;
        byte howFoundK;
        using (var context = DbContextFactory.NewContext<PFLContext>())
        {
            // Max over nullable ints is null on an empty table, null + 1 stays null, and ?? gives
            // 1; with a current maximum of 4 the new key is 5.
            howFoundK = (byte)(context.HowFoundNs.Select(x => (int?)x.HowFoundK).Max() + 1 ?? 1);
            context.HowFoundNs.Add(new HowFoundN { HowFoundK = howFoundK, Text = "Radio " + email, IsActive = true });
            // The prayer-cycle row reuses the new number as its day key and the marker week 99, so
            // the later checks can find this test's row.
            context.PrayerCycleTs.Add(new PrayerCycleT { CycleDayOfWeekK = howFoundK, CycleWeek = 99 });
            context.SaveChanges();
        }
        lookups.ResetAll();
        Assert.Contains(lookups.HowFounds, x => x.Text == "Radio " + email);
        await pfl.UpsertAsync(new PflSubscriberModel { EmailAddress = email, FirstName = "Cy", IsValid = true, HowFoundK = howFoundK });
        // The stored HowFoundK resolves through the HowFound navigation to the text of the row
        // added above.
        Assert.Equal("Radio " + email, (await pfl.GetByIDAsync(email)).HowFound?.Text);
        // LoadLookup reloads only the prayer-cycle list, which must then include the row added
        // straight through the context.
        lookups.LoadLookup(PflLookupService.LookupType.PrayerCycle);
        Assert.Contains(lookups.PrayerCycles, x => x.CycleDayOfWeekK == howFoundK && x.CycleWeek == 99);
        Assert.Contains(await pfl.GetAsync(new List<Expression<Func<PrayerCycleT, bool>>> { x => x.CycleWeek == 99 }), x => x.CycleDayOfWeekK == howFoundK);
    }
}
