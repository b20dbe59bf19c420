/*
 * Integration tests for publishing logs and application logs. Publishing runs and their entries go
 * in through the log repository, while application log rows are seeded straight into the logs
 * context and only read or deleted through the repository. Runs are stored before their entries,
 * because each entry is created with the key its run received on insert. Titles and site keys
 * built from new GUIDs keep each test's rows apart in a shared database.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgLogs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using PRIVEMEX.Data.Repositories.VgLogs;
using Xunit;

namespace PRIVEMEX.Tests;

public class LogTests
{
    [Fact]
    public async Task PublishingRunsWithTheirEntriesAndApplicationLogsAreReadBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var logPubs = scope.Get<ILogPubRepository>();
        // A full GUID makes the title unique, so the Title check on the entries identifies this
        // run.
        var title = "Publish " + Guid.NewGuid().ToString("N");
        var run = new LogPubRunModel { StartTime = DateTime.UtcNow, LogType = "Publish", Title = title };
        // InsertAsync writes the new run key back into the model, which the entries below need.
        await logPubs.InsertAsync(run);
        var other = new LogPubRunModel { StartTime = DateTime.UtcNow, LogType = "Publish", Title = title + " again" };
        await logPubs.InsertAsync(other);
        // Each entry's LogPubK is the database's.
        await logPubs.InsertAsync(new LogPubModel { LogPubRunK = run.LogPubRunK, LogPubLevel = 1, TimeStamp = DateTime.UtcNow, Text = "Started" });
        await logPubs.InsertAsync(new LogPubModel { LogPubRunK = run.LogPubRunK, LogPubLevel = 2, TimeStamp = DateTime.UtcNow, Text = "Finished" });
        await logPubs.InsertAsync(new LogPubModel { LogPubRunK = other.LogPubRunK, LogPubLevel = 1, TimeStamp = DateTime.UtcNow, Text = "Again" });

        // The second argument names the run navigation to load, so each entry's LogPubRun is
        // filled. Ordering by the entry key puts Started before Finished, assuming keys follow
        // insert order.
        var entries = (await logPubs.GetAsync((LogPubT x) => x.LogPubRunK == run.LogPubRunK, "LogPubRunKNavigation")).OrderBy(x => x.LogPubK).ToList();
        Assert.Equal(new[] { "Started", "Finished" }, entries.Select(x => x.Text));
        Assert.All(entries, x => Assert.Equal(title, x.LogPubRun.Title));
        // GetByIDAsync with a run key returns the run itself.
        Assert.Equal("Publish", (await logPubs.GetByIDAsync(run.LogPubRunK)).LogType);
        // The other run's entry stays out of the first run's list and is found alone under its own
        // run key.
        Assert.Equal("Again", (await logPubs.GetAsync((LogPubT x) => x.LogPubRunK == other.LogPubRunK)).Single().Text);

        var siteK = "site" + Guid.NewGuid().ToString("N")[..8];
        // Application logs are added with a new VgLogsContext and saved before the repository
        // reads them.
        using (var logs = DbContextFactory.NewContext<VgLogsContext>())
        {
            logs.VoterSiteApplicationLogTs.AddRange(
                new VoterSiteApplicationLogT { SiteK = siteK, Level = "Error", Message = "Boom", TimeStamp = DateTime.UtcNow },
                new VoterSiteApplicationLogT { SiteK = siteK, Level = "Information", Message = "Hello", TimeStamp = DateTime.UtcNow });
            logs.SaveChanges();
        }
        var applicationLogs = scope.Get<IApplicationLogRepository>();
        var read = await applicationLogs.GetAsync(new List<Expression<Func<VoterSiteApplicationLogT, bool>>> { x => x.SiteK == siteK });
        // The messages are sorted before comparing, so read order does not matter.
        Assert.Equal(new[] { "Boom", "Hello" }, read.Select(x => x.Message).OrderBy(x => x));
    }

    [Fact]
    public async Task PublishingUpsertsInsertOrUpdateByKeyAndRunsDelete()
    {
        using var scope = TestHost.Provider.CreateScope();
        var logPubs = scope.Get<ILogPubRepository>();
        var run = new LogPubRunModel { StartTime = DateTime.UtcNow, LogType = "Export" };
        // A run with no key yet is inserted by UpsertAsync, which writes its key back.
        await logPubs.UpsertAsync(run);
        Assert.True(run.LogPubRunK > 0);
        run.StopTime = new DateTime(2026, 3, 1, 12, 0, 0);
        // UpdateAsync saves the StopTime set after the insert, as the read below checks.
        await logPubs.UpdateAsync(run);
        Assert.Equal(run.StopTime, (await logPubs.GetByIDAsync(run.LogPubRunK)).StopTime);

        var entry = new LogPubModel { LogPubRunK = run.LogPubRunK, TimeStamp = DateTime.UtcNow, Text = "first" };
        // An entry follows the same pattern: the upsert inserts it, then UpdateAsync changes its
        // text in place.
        await logPubs.UpsertAsync(entry);
        entry.Text = "second";
        await logPubs.UpdateAsync(entry);
        Assert.Equal("second", (await logPubs.GetAsync((LogPubT x) => x.LogPubK == entry.LogPubK)).Single().Text);

        logPubs.Delete(run);
        Assert.Null(await logPubs.GetByIDAsync(run.LogPubRunK));
        // Deleting the already removed run again by key must not throw.
        logPubs.Delete(run.LogPubRunK);
    }

    [Fact]
    public async Task ApplicationLogFiltersCombineAndDeleteRemovesOneEntry()
    {
        using var scope = TestHost.Provider.CreateScope();
        var applicationLogs = scope.Get<IApplicationLogRepository>();
        var siteK = "site" + Guid.NewGuid().ToString("N")[..8];
        using (var logs = DbContextFactory.NewContext<VgLogsContext>())
        {
            logs.VoterSiteApplicationLogTs.AddRange(
                new VoterSiteApplicationLogT { SiteK = siteK, Level = "Error", Message = "one", VoterK = 1 },
                new VoterSiteApplicationLogT { SiteK = siteK, Level = "Error", Message = "two", VoterK = 2 },
                new VoterSiteApplicationLogT { SiteK = siteK, Level = "Warning", Message = "three", VoterK = 1 });
            logs.SaveChanges();
        }
        // The two filters apply together, so only this site's Error rows match: one and two, not
        // the Warning row three.
        var errors = new List<Expression<Func<VoterSiteApplicationLogT, bool>>> { x => x.SiteK == siteK, x => x.Level == "Error" };
        Assert.Equal(new[] { "one", "two" }, (await applicationLogs.GetAsync(errors)).Select(x => x.Message).OrderBy(x => x));

        // Append with ToList builds a new three-filter list and leaves errors unchanged; only the
        // Error row with VoterK 1 matches, hence Single.
        var one = (await applicationLogs.GetAsync(errors.Append(x => x.VoterK == 1).ToList())).Single();
        await applicationLogs.Delete(one);
        // Deleting the same entry a second time must not throw; afterwards only three and two
        // remain for the site.
        await applicationLogs.Delete(one);
        Assert.Equal(new[] { "three", "two" }, (await applicationLogs.GetAsync(new List<Expression<Func<VoterSiteApplicationLogT, bool>>> { x => x.SiteK == siteK }))
            .Select(x => x.Message).OrderBy(x => x));
    }
}
