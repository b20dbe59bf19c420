/*
 * Round-trips the site's repositories against the live database: store items, trainings, panels
 * and their members, report results, URL types, recent views, voter web content, US states and the
 * settings row. AddPerson and AddElection insert prerequisite rows straight through VGContext and
 * return their generated keys, which the repository models then reference. Each test resolves its
 * repositories from a fresh scope and tags names with Unique, so rows left by other runs are
 * filtered out by suffix. The asserts pin down how the upserts behave. A model gets its key filled
 * in on insert, and a second upsert on the same key or pair updates the row instead of adding one.
 * Some fields, such as CreatedBy, keep their first-written value.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using Xunit;

namespace PRIVEMEX.Tests;

public class SiteDataTests
{
    /// <summary>
    /// The first 8 hex digits of a new GUID follow the prefix, so queries can pick out this run's
    /// rows with EndsWith(tag).
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// The row with every required text it leaves out empty, as the live tables keep them.
    /// </summary>
    private static T Row<T>(DbContext context, T row) where T : class
    {
        // Only required string properties mapped on a CLR property are touched, and a value
        // already set is left as it is.
        foreach (var property in context.Model.FindEntityType(typeof(T))!.GetProperties().Where(p => p.ClrType == typeof(string) && !p.IsNullable && p.PropertyInfo != null))
            property.PropertyInfo!.SetValue(row, property.PropertyInfo.GetValue(row) ?? "");
        return row;
    }

    /// <summary>
    /// Stores a person (staff position and active type as given) and returns its key.
    /// </summary>
    private static int AddPerson(string last, int? staffPositionK = null, int? persActiveTypeK = null, int? trainingK = null)
    {
        // TestHost.Provider is read only for its side effect, ahead of the first
        // DbContextFactory.NewContext call in this method.
        _ = TestHost.Provider;
        using var vg = DbContextFactory.NewContext<VGContext>();
        // PersTypeK takes the first person type in the table, so that table must hold at least one
        // row or First throws.
        var person = Row(vg, new PersT
        {
            First = "Pat", Last = last, FullName = "Pat " + last, LastFirst = last + ", Pat", PersTypeK = vg.PersTypeNs.First().PersTypeK,
            StaffPositionK = staffPositionK, PersActiveTypeK = persActiveTypeK, TrainingK = trainingK, StateK = "TX", PartyK = "-",
        });
        vg.PersTs.Add(person);
        vg.SaveChanges();
        // Read after SaveChanges, so it holds the key that the insert produced.
        return person.PersK;
    }

    private static int AddElection(string name)
    {
        using var vg = DbContextFactory.NewContext<VGContext>();
        // An election row in TX on a fixed day. Its ElecK is what the panels in the tests point
        // at.
        var election = Row(vg, new ElecT { ElecTypeK = "G", StateK = "TX", PublishPartyK = "-", ShortText = name, Text = name, ElecDay = new DateTime(2026, 11, 3) });
        vg.ElecTs.Add(election);
        vg.SaveChanges();
        return election.ElecK;
    }

    [Fact]
    public async Task SiteContentTrainingsPanelsReportsLookupsAndRecentViewsAreStoredAndReadBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var tag = Unique("t");
        var host = AddPerson("Host" + tag);
        var viewed = AddPerson("Viewed" + tag);

        var storeItems = scope.Get<IStoreItemRepository>();
        // One item goes in through UpsertAsync and one through the sync Upsert. The read filters
        // by tag and orders by SortOrder, so Cap (1) comes before Mug (2).
        await storeItems.UpsertAsync(new StoreItemModel { Text = "Mug " + tag, SortOrder = 2, IsActive = true });
        storeItems.Upsert(new StoreItemModel { Text = "Cap " + tag, SortOrder = 1, IsActive = true });
        Assert.Equal(new[] { "Cap " + tag, "Mug " + tag }, (await storeItems.GetAsync(new List<Expression<Func<StoreItemT, bool>>> { x => x.Text.EndsWith(tag) }))
            .OrderBy(x => x.SortOrder).Select(x => x.Text));

        var trainings = scope.Get<ITrainingRepository>();
        var training = new TrainingModel { Text = "Panel basics " + tag, HostPersK = host, Time = new DateTime(2030, 1, 5, 18, 0, 0), MeetingUrl = "https://meet.example/1", MaxNum = 10 };
        // UpsertAsync fills training.TrainingK, which the GetByID call below relies on.
        await trainings.UpsertAsync(training);
        await trainings.UpsertAsync(new TrainingModel { Text = "Advanced " + tag, HostPersK = host, Time = new DateTime(2030, 2, 5, 18, 0, 0), MeetingUrl = "https://meet.example/2", MaxNum = 5 });
        Assert.Equal(2, (await trainings.GetAsync(x => x.HostPersK == host)).Count());
        Assert.Equal("Panel basics " + tag, (await trainings.GetByID(training.TrainingK)).Text);

        var panels = scope.Get<IPanelRepository>();
        var elecK = AddElection("General " + tag);
        var north = new PanelModel { StateK = "TX", ElecK = elecK, Text = "North " + tag };
        // Upsert is awaited here, and north.PanelK holds the new key afterwards for GetByID.
        await panels.Upsert(north);
        await panels.Upsert(new PanelModel { StateK = "TX", ElecK = elecK, Text = "South " + tag });
        Assert.Equal(new[] { "North " + tag, "South " + tag }, (await panels.GetAsync(x => x.ElecK == elecK)).Select(x => x.Text).OrderBy(x => x));
        // GetByID loads the Election and USState navigations. "Texas" comes from the state row for
        // TX, which must already exist.
        var readPanel = await panels.GetByID(north.PanelK);
        Assert.Equal("General " + tag, readPanel.Election.Text);
        Assert.Equal("Texas", readPanel.USState.Text);

        var reports = scope.Get<IReportRepository>();
        var report = new ReportResultModel { PersK = host, ReportTableName = "Votes" + tag, ReportData = "[1,2]", RunDateTime = DateTime.UtcNow };
        await reports.InsertReportResult(report);
        // The second result has no RunDateTime and is still inserted. GetReportResultByID loads
        // Person, so FullName can be read.
        await reports.InsertReportResult(new ReportResultModel { PersK = viewed, ReportTableName = "Votes" + tag, ReportData = "[3]" });
        Assert.Equal(2, (await reports.GetReportResultAsync(x => x.ReportTableName == "Votes" + tag)).Count());
        Assert.Equal("Pat Host" + tag, (await reports.GetReportResultByID(report.ReportResultK)).Person.FullName);

        var lookups = scope.Get<ILookupRepository>();
        var website = new UrlTypeModel { UrlTypeName = "Website " + tag, IsActive = true, SortOrder = 1 };
        await lookups.UpsertAsync(website);
        await lookups.UpsertAsync(new UrlTypeModel { UrlTypeName = "Blog " + tag, IsActive = true, SortOrder = 2 });
        Assert.Equal(2, (await lookups.GetAsync(x => x.UrlTypeName.EndsWith(tag))).Count());
        // GetByID on the lookup repository is synchronous, unlike the UpsertAsync calls above.
        Assert.Equal("Website " + tag, lookups.GetByID(website.UrlTypeK).UrlTypeName);

        var recentlyViewed = scope.Get<IMostRecentlyViewedRepository>();
        // The host viewing someone else and the host viewing their own record give two rows, and
        // GetBySignedInK loads WorkingOn for each.
        await recentlyViewed.UpsertAsync(new MostRecentlyViewedModel { SignedInK = host, WorkingOnK = viewed, LookupTime = DateTime.UtcNow });
        await recentlyViewed.UpsertAsync(new MostRecentlyViewedModel { SignedInK = host, WorkingOnK = host, LookupTime = DateTime.UtcNow });
        Assert.Equal(new[] { "Pat Host" + tag, "Pat Viewed" + tag }, (await recentlyViewed.GetBySignedInK(host)).Select(x => x.WorkingOn.FullName).OrderBy(x => x));

        // Resolved by its concrete class rather than an interface. One UpsertAsync overload takes
        // the content row and another takes its key/value pairs.
        var webContent = scope.Get<TalraRiaWebContentRepository>();
        var contentK = Unique("wc");
        await webContent.UpsertAsync(new VoterWebContentModel { VoterWebContentK = contentK, Text = "Footer" });
        await webContent.UpsertAsync(new VoterWebContentKeyValuePairModel { VoterWebContentK = contentK, CultureInfoK = "en-US", Label = "Phone", Value = "555" });
        await webContent.UpsertAsync(new VoterWebContentKeyValuePairModel { VoterWebContentK = contentK, CultureInfoK = "en-US", Label = "Email", Value = "a@b.org" });
        // The string argument names the navigation to include, and the pairs come back in
        // VoterWebContentKeyValuePairs.
        var content = (await webContent.GetAsync(new List<Expression<Func<VoterWebContentN, bool>>> { x => x.VoterWebContentK == contentK }, "VoterWebContentKeyValuePairNs")).Single();
        Assert.Equal("Footer", content.Text);
        Assert.Equal(new[] { "Email", "Phone" }, content.VoterWebContentKeyValuePairs!.Select(x => x.Label).OrderBy(x => x));
    }

    [Fact]
    public async Task MeetingSummariesCountMembersAgainstSeatsAndPanelistsSeeOnlyPanelTrainings()
    {
        using var scope = TestHost.Provider.CreateScope();
        var trainings = scope.Get<ITrainingRepository>();
        var tag = Unique("m");
        // The host has staff position 20 and active type 30, the same values One gets below.
        var host = AddPerson("Host" + tag, 20, 30);
        var panelTraining = new TrainingModel { Text = "Panel " + tag, HostPersK = host, Time = new DateTime(2031, 3, 1), MeetingUrl = "u", MaxNum = 3, IsPanTraining = true };
        var staffTraining = new TrainingModel { Text = "Staff " + tag, HostPersK = host, Time = new DateTime(2031, 3, 2), MeetingUrl = "u", MaxNum = 2, IsPanTraining = false };
        var pastTraining = new TrainingModel { Text = "Past " + tag, HostPersK = host, Time = new DateTime(2020, 3, 2), MeetingUrl = "u", MaxNum = 2 };
        await trainings.UpsertAsync(panelTraining);
        await trainings.UpsertAsync(staffTraining);
        await trainings.UpsertAsync(pastTraining);
        // Three people enrol in the panel training: One (20, 30), Two (40, 30) and Gone (20, 40).
        // Only the two with active type 30 end up counted.
        AddPerson("One" + tag, 20, 30, panelTraining.TrainingK);
        AddPerson("Two" + tag, 40, 30, panelTraining.TrainingK);
        AddPerson("Gone" + tag, 20, 40, panelTraining.TrainingK);

        var mine = new[] { panelTraining.TrainingK, staffTraining.TrainingK, pastTraining.TrainingK };
        // Summaries for staff position 40 from the cut-off on. The past training falls before the
        // cut-off and is left out, and the Where keeps only this test's trainings.
        var forStaff = (await trainings.GetMeetingSummaryAsync(new PersonModel { StaffPositionK = 40 }, new DateTime(2030, 1, 1)))
            .Where(x => mine.Contains(x.Training.TrainingK)).OrderBy(x => x.Training.Time).ToList();
        Assert.Equal(new[] { "Panel " + tag, "Staff " + tag }, forStaff.Select(x => x.Training.Text));
        // Panel training: One and Two count but Gone doesn't, so EnrolledCount is 2 and OpenSeats
        // is MaxNum 3 - 2 = 1. The staff training has nobody enrolled, so it shows 0 and all 2
        // seats open.
        Assert.Equal((2, 1), (forStaff[0].EnrolledCount, forStaff[0].OpenSeats));
        Assert.Equal((0, 2), (forStaff[1].EnrolledCount, forStaff[1].OpenSeats));
        Assert.Equal("Pat Host" + tag, forStaff[0].Host.FullName);

        // Staff position 20 sees only the training flagged IsPanTraining, where position 40 above
        // saw both.
        var forPanelist = (await trainings.GetMeetingSummaryAsync(new PersonModel { StaffPositionK = 20 }, new DateTime(2030, 1, 1)))
            .Where(x => mine.Contains(x.Training.TrainingK));
        Assert.Equal("Panel " + tag, forPanelist.Single().Training.Text);

        // An upsert on a model that already carries its key updates MaxNum in place.
        panelTraining.MaxNum = 4;
        await trainings.UpsertAsync(panelTraining);
        Assert.Equal(4, (await trainings.GetByID(panelTraining.TrainingK, "")).MaxNum);
        // Delete is synchronous, and the deleted training then reads back as null.
        trainings.Delete(pastTraining);
        Assert.Null(await trainings.GetByID(pastTraining.TrainingK));
    }

    [Fact]
    public async Task PanelMembersAreAddedFilteredByActiveMembershipAndRemoved()
    {
        using var scope = TestHost.Provider.CreateScope();
        var panels = scope.Get<IPanelRepository>();
        var tag = Unique("p");
        var elecK = AddElection("Primary " + tag);
        var panel = new PanelModel { StateK = "TX", ElecK = elecK, Text = "East " + tag };
        // Insert fills PanelK on the model, and the member rows below use that key.
        await panels.Insert(panel);
        var other = new PanelModel { StateK = "TX", ElecK = elecK, Text = "West " + tag };
        await panels.Insert(other);
        var onPanel = AddPerson("On" + tag, 20, 30);
        var offPanel = AddPerson("Off" + tag, 20, 30);
        await panels.AddPanelMemberAsync(new PanelistModel { PanelK = panel.PanelK, PersK = onPanel });
        // offPanel is stored as a member with IsOnPanel false, so the row exists but that person
        // isn't a panelist.
        await panels.Insert(new PanelMemberModel { PanelK = panel.PanelK, PersK = offPanel, IsOnPanel = false });

        // Only the IsOnPanel member is returned, with NameFL as first name then last name.
        Assert.Equal("Pat On" + tag, (await panels.GetPanelPanelistsAsync(panel.PanelK)).Single().NameFL);
        // GetPanelsAssignedAsync lists the panels a person is on, narrowed by the given filter.
        // The off-panel member gets none.
        Assert.Equal(new[] { panel.PanelK }, (await panels.GetPanelsAssignedAsync(onPanel, x => x.ElecK == elecK)).Select(x => x.PanelK));
        Assert.Empty(await panels.GetPanelsAssignedAsync(offPanel, x => x.ElecK == elecK));

        other.Text = "West " + tag + " renamed";
        await panels.Upsert(other);
        Assert.Equal(other.Text, panels.Get(x => x.PanelK == other.PanelK).Single().Text);
        // After removal the panel has no panelists. Updating offPanel's row to IsOnPanel true then
        // makes that person the single panelist.
        await panels.RemovePanelMemberAsync(panel.PanelK, onPanel);
        Assert.Empty(await panels.GetPanelPanelistsAsync(panel.PanelK));
        await panels.Update(new PanelMemberModel { PanelK = panel.PanelK, PersK = offPanel, IsOnPanel = true });
        Assert.Equal("Pat Off" + tag, (await panels.GetPanelPanelistsAsync(panel.PanelK)).Single().NameFL);
        // Deleting the other panel leaves GetByID returning null.
        await panels.Delete(other);
        Assert.Null(await panels.GetByID(other.PanelK));
    }

    [Fact]
    public async Task ReportsLookupsAndWebContentUpdateAndDeleteByKey()
    {
        using var scope = TestHost.Provider.CreateScope();
        var tag = Unique("r");
        var reports = scope.Get<IReportRepository>();
        var report = new ReportResultModel { PersK = AddPerson("Rep" + tag), ReportTableName = "T" + tag, ReportData = "old" };
        await reports.InsertReportResult(report);
        report.ReportData = "new";
        // UpdateReportResult writes the changed ReportData under the same key, and the sync
        // GetReportResult reads it back.
        await reports.UpdateReportResult(report);
        Assert.Equal("new", reports.GetReportResult(x => x.ReportResultK == report.ReportResultK).Single().ReportData);
        await reports.DeleteReportResult(report);
        Assert.Null(await reports.GetReportResultByID(report.ReportResultK));

        // A link type is kept in the published database under the same key.
        var lookups = scope.Get<ILookupRepository>();
        var urlType = new UrlTypeModel { UrlTypeName = "Podcast " + tag, IsActive = true, LogoUrl = "logo.png" };
        // The second UpsertAsync carries the key filled in by the first, so it renames the row
        // instead of adding one. The VgFinalContext check shows the new name there as well.
        await lookups.UpsertAsync(urlType);
        urlType.UrlTypeName = "Audio " + tag;
        await lookups.UpsertAsync(urlType);
        Assert.Equal("Audio " + tag, (await lookups.GetByIDAsync(urlType.UrlTypeK)).UrlTypeName);
        using (var final = DbContextFactory.NewContext<VgFinalContext>())
            Assert.Equal("Audio " + tag, final.UrlTypeFNs.Single(x => x.UrlTypeK == urlType.UrlTypeK).UrlTypeName);
        // Delete removes the row from both databases.
        lookups.Delete(urlType);
        Assert.Null(await lookups.GetByIDAsync(urlType.UrlTypeK));
        using (var final = DbContextFactory.NewContext<VgFinalContext>())
            Assert.False(final.UrlTypeFNs.Any(x => x.UrlTypeK == urlType.UrlTypeK));

        var webContent = scope.Get<TalraRiaWebContentRepository>();
        var contentK = Unique("wc");
        var content = new VoterWebContentModel { VoterWebContentK = contentK, Text = "Header", CreatedBy = 3 };
        // The second Upsert changes Text to "Header 2", but the stored CreatedBy stays 3 rather
        // than becoming 9.
        webContent.Upsert(content);
        content.Text = "Header 2";
        content.CreatedBy = 9;
        webContent.Upsert(content);
        var stored = webContent.Get(new List<Expression<Func<VoterWebContentN, bool>>> { x => x.VoterWebContentK == contentK }).Single();
        Assert.Equal(("Header 2", 3), (stored.Text, stored.CreatedBy));
        var pair = new VoterWebContentKeyValuePairModel { VoterWebContentK = contentK, Label = "L", Value = "1" };
        // The sync Upsert and then the async one on the same pair update Value to "2" without
        // adding a second pair.
        webContent.Upsert(pair);
        pair.Value = "2";
        await webContent.UpsertAsync(pair);
        Assert.Equal("2", webContent.Get(new List<Expression<Func<VoterWebContentKeyValuePairN, bool>>> { x => x.VoterWebContentK == contentK }).Single().Value);
        // The pair is deleted before its content row, and afterwards no content row with this key
        // remains.
        await webContent.DeleteAsync(pair);
        await webContent.DeleteAsync(content);
        Assert.Empty(await webContent.GetAsync(new List<Expression<Func<VoterWebContentN, bool>>> { x => x.VoterWebContentK == contentK }));
    }

    [Fact]
    public async Task RecentViewsKeepOneRowPerPairAndStoreItemsUpdateOnlyTheirEditableFields()
    {
        using var scope = TestHost.Provider.CreateScope();
        var tag = Unique("v");
        var viewer = AddPerson("Viewer" + tag);
        var viewed = AddPerson("Viewed" + tag);
        var recentlyViewed = scope.Get<IMostRecentlyViewedRepository>();
        var first = new MostRecentlyViewedModel { SignedInK = viewer, WorkingOnK = viewed, LookupTime = new DateTime(2025, 1, 1) };
        await recentlyViewed.UpsertAsync(first);
        var again = new MostRecentlyViewedModel { SignedInK = viewer, WorkingOnK = viewed, LookupTime = new DateTime(2025, 6, 1) };
        await recentlyViewed.UpsertAsync(again);
        // A second upsert for the same viewer and viewed pair reuses the first row's key and moves
        // LookupTime to the later value.
        Assert.Equal(first.MostRecentlyViewedK, again.MostRecentlyViewedK);
        // The sync GetByID also loads SignedIn.
        var read = recentlyViewed.GetByID(first.MostRecentlyViewedK);
        Assert.Equal(new DateTime(2025, 6, 1), read.LookupTime);
        Assert.Equal("Pat Viewer" + tag, read.SignedIn.FullName);
        recentlyViewed.Delete(read);
        Assert.Empty(await recentlyViewed.GetAsync(x => x.SignedInK == viewer));

        var storeItems = scope.Get<IStoreItemRepository>();
        var item = new StoreItemModel { Text = "Shirt " + tag, IsActive = true, CreatedBy = 1 };
        await storeItems.UpsertAsync(item);
        item.Text = "T-shirt " + tag;
        item.CreatedBy = 2;
        item.ModifiedBy = 3;
        // The update takes Text and ModifiedBy (3) but keeps CreatedBy at 1, ignoring the 2 set on
        // the model.
        await storeItems.UpsertAsync(item);
        var stored = storeItems.Get(new List<Expression<Func<StoreItemT, bool>>> { x => x.StoreItemK == item.StoreItemK }).Single();
        Assert.Equal(("T-shirt " + tag, 1, 3), (stored.Text, stored.CreatedBy, stored.ModifiedBy));
        await storeItems.DeleteAsync(item);
        Assert.Empty(await storeItems.GetAsync(new List<Expression<Func<StoreItemT, bool>>> { x => x.StoreItemK == item.StoreItemK }));
    }

    [Fact]
    public async Task StatesAndTheSettingsRowAreUpdatedOnlyWhereTheyExist()
    {
        using var scope = TestHost.Provider.CreateScope();
        var states = scope.Get<IUSStateRepository>();
        // Picks one of 26 two-letter codes, "QA" to "QZ". Rows are added only when missing, so
        // runs that land on the same code reuse them.
        var stateK = "Q" + (char)('A' + Random.Shared.Next(26));
        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            if (!vg.StateNTs.Any(x => x.StateK == stateK))
                vg.StateNTs.Add(Row(vg, new StateNT { StateK = stateK, Text = "Quest", Abbrev = "Q." }));
            if (!vg.StateElectionDataTs.Any(x => x.StateK == stateK))
                vg.StateElectionDataTs.Add(new StateElectionDataT { StateK = stateK });
            vg.SaveChanges();
        }
        var model = new USStateModel();
        // The model is mapped from the current row with AutoMapper, so it carries the stored
        // values and only SampleCity differs.
        using (var vg = DbContextFactory.NewContext<VGContext>())
            scope.Get<AutoMapper.IMapper>().Map(vg.StateNTs.AsNoTracking().Single(x => x.StateK == stateK), model);
        model.SampleCity = "Questville";
        await states.UpdateUSStateAsync(model);
        // Updating a key that has no row ("@@") doesn't insert one, as the check below shows.
        await states.UpdateUSStateAsync(new USStateModel { StateK = "@@", Text = "Nowhere" });
        var electionData = new USStateElectionDataModel();
        using (var vg = DbContextFactory.NewContext<VGContext>())
            scope.Get<AutoMapper.IMapper>().Map(vg.StateElectionDataTs.AsNoTracking().Single(x => x.StateK == stateK), electionData);
        electionData.DoCoverLocalRaces = true;
        // Election data follows the same steps: map the row, change DoCoverLocalRaces, then
        // update.
        await states.UpdateUSStateElectionDataAsync(electionData);
        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            Assert.Equal("Questville", vg.StateNTs.Single(x => x.StateK == stateK).SampleCity);
            Assert.False(vg.StateNTs.Any(x => x.StateK == "@@"));
            Assert.True(vg.StateElectionDataTs.Single(x => x.StateK == stateK).DoCoverLocalRaces);
        }

        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            // The settings row is inserted with TheK 1 only when the table is empty.
            if (!vg.SingletonTs.Any())
            {
                vg.SingletonTs.Add(Row(vg, new SingletonT { TheK = 1, EmailVolunteerCoordinator = "vc@example.org" }));
                vg.SaveChanges();
            }
        }
        var singletons = scope.Get<ISingletonRepository>();
        var settings = await singletons.GetSingleton();
        // The current alert is kept so that the shared row can be put back after the check.
        var alert = settings.AllUserAlert;
        settings.AllUserAlert = "Maintenance " + stateK;
        await singletons.Update(settings);
        Assert.Equal("Maintenance " + stateK, (await singletons.GetSingleton(false)).AllUserAlert);
        settings.AllUserAlert = alert;
        await singletons.Update(settings);
        // Null and empty are compared as equal, since the saved alert may be null.
        // RefreshSingleton returns the restored value.
        Assert.Equal(alert ?? "", (await singletons.RefreshSingleton()).AllUserAlert ?? "");
    }
}
