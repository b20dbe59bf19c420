/*
 * Tests for an email check service and its cache of results. The first test checks how a stored
 * result code decides validity and the messages built from it. The others call CheckOne and
 * inspect the cache table through a fresh cache context. CheckOne is expected to trim and
 * lower-case the address and to serve a recent cached result. Once an entry is old, it is expected
 * to check again and store the new result with today's date, and RemoveFromCache is expected to
 * remove only recently stored entries.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgCache;
using PRIVEMEX.Libs.NeverBounce;
using Xunit;

namespace PRIVEMEX.Tests;

public class NeverBounceTests
{
    [Fact]
    public void ResultCodesDecideValidityAndMessage()
    {
        // A catchall result with no suggestion counts as valid; the invalid one carries a
        // suggested address in Sugg.
        var catchAll = new NeverBounceT { Email = "a@b.org", ResponseCode = "catchall", EmailHost = "b.org", Sugg = "" };
        var invalid = new NeverBounceT { Email = "a@b.con", ResponseCode = "invalid", EmailHost = "b.con", Sugg = "a@b.com" };

        Assert.True(catchAll.IsValid());
        Assert.False(invalid.IsValid());
        // The message for a valid result contains the host in upper case: B.ORG for b.org.
        Assert.Contains("B.ORG", catchAll.Message());
        Assert.StartsWith("<b>Not Valid</b>", invalid.Message());
        Assert.Equal("a@b.con (Did you mean a@b.com)", invalid.InvalidMessage());
    }

    [Fact]
    public void CheckOneCachesEachResult()
    {
        using var scope = TestHost.Provider.CreateScope();
        var neverBounce = scope.Get<INeverBounceService>();
        // The first address is mixed-case and is padded with spaces below; the second has no dot
        // in its host.
        var good = $"Check.{Guid.NewGuid():N}@Example.org";
        var bad = $"check-{Guid.NewGuid():N}@nowhere";

        var goodResult = neverBounce.CheckOne(" " + good + " ");
        var badResult = neverBounce.CheckOne(bad);

        // The host comes back lower-cased, and the cache row is found under the trimmed,
        // lower-cased address.
        Assert.Equal(("valid", "example.org"), (goodResult.ResponseCode, goodResult.EmailHost));
        Assert.Equal("invalid", badResult.ResponseCode);
        using var cache = DbContextFactory.NewContext<VgCacheContext>();
        Assert.Equal("valid", cache.NeverBounceTs.Find(good.ToLower()).ResponseCode);
        // The invalid result is cached too, stamped with today's date.
        Assert.Equal(("invalid", DateTime.Today), (cache.NeverBounceTs.Find(bad).ResponseCode, cache.NeverBounceTs.Find(bad).LastUpdate.Date));
        // Removing an entry stored moments ago deletes its row.
        neverBounce.RemoveFromCache(bad);
        Assert.False(cache.NeverBounceTs.Any(x => x.Email == bad));
    }

    [Fact]
    public void CacheServesUntilStaleAndRecentEntriesCanBeRemoved()
    {
        using var scope = TestHost.Provider.CreateScope();
        var neverBounce = scope.Get<INeverBounceService>();
        string fresh = $"fresh.{Guid.NewGuid():N}@example.org", stale = $"stale.{Guid.NewGuid():N}@example.org", old = $"old.{Guid.NewGuid():N}@example.org";
        // Three invalid entries are seeded directly: one stamped now, one 181 days before today
        // and one six minutes old.
        using (var cache = DbContextFactory.NewContext<VgCacheContext>())
        {
            cache.NeverBounceTs.AddRange(
                new NeverBounceT { Email = fresh, ResponseCode = "invalid", EmailHost = "example.org", Sugg = "", LastUpdate = DateTime.Now },
                new NeverBounceT { Email = stale, ResponseCode = "invalid", EmailHost = "example.org", Sugg = "", LastUpdate = DateTime.Today.AddDays(-181) },
                new NeverBounceT { Email = old, ResponseCode = "invalid", EmailHost = "example.org", Sugg = "", LastUpdate = DateTime.Now.AddMinutes(-6) });
            cache.SaveChanges();
        }

        // The entry stamped now is served from the cache as invalid, while the 181-day-old one is
        // checked again and comes back valid.
        Assert.Equal("invalid", neverBounce.CheckOne(fresh).ResponseCode);
        Assert.Equal("valid", neverBounce.CheckOne(stale).ResponseCode);
        // Assert.Throws matches the exact type, so a blank address must raise a plain Exception,
        // not a subclass.
        Assert.Throws<Exception>(() => neverBounce.CheckOne("  "));
        // RemoveFromCache is expected to delete the entry stamped now but leave the six-minute-old
        // one.
        neverBounce.RemoveFromCache(fresh);
        neverBounce.RemoveFromCache(old);

        using var after = DbContextFactory.NewContext<VgCacheContext>();
        // The stale entry was overwritten with the new result and today's date.
        Assert.Equal(("valid", DateTime.Today), (after.NeverBounceTs.Find(stale).ResponseCode, after.NeverBounceTs.Find(stale).LastUpdate.Date));
        Assert.Null(after.NeverBounceTs.Find(fresh));
        Assert.NotNull(after.NeverBounceTs.Find(old));
    }
}
