/*
 * These tests publish an election straight into the final tables and read it back through the
 * export repository. They check the candidate details that the repository builds from multi-line
 * text fields, notes and endorsement or donation columns, and the status messages it raises on its
 * OnStatusChanged event. PublishElection makes a random election key for each call, so tests that
 * share the database each see only their own election. Row fills required columns that a test
 * leaves unset before any entity is added. The client and subscriber repositories are checked for
 * stamping new rows, updating stored ones and deleting.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.Export;
using PRIVEMEX.Data.Repositories.VG;
using Xunit;

namespace PRIVEMEX.Tests;

public class ExportTests
{
    /// <summary>
    /// The row with the required texts and bytes it leaves out empty, as the published tables keep them.
    /// </summary>
    private static T Row<T>(DbContext context, T row) where T : class
    {
        // Only mapped, non-nullable properties that have a CLR property are filled, and values
        // already set by the caller are kept.
        foreach (var property in context.Model.FindEntityType(typeof(T))!.GetProperties().Where(p => !p.IsNullable && p.PropertyInfo != null))
        {
            if (property.PropertyInfo!.GetValue(row) != null) continue;
            if (property.ClrType == typeof(string)) property.PropertyInfo.SetValue(row, "");
            if (property.ClrType == typeof(byte[])) property.PropertyInfo.SetValue(row, Array.Empty<byte>());
            // A bool? property the model marks as required is set to true.
            if (property.ClrType == typeof(bool?)) property.PropertyInfo.SetValue(row, true);
        }
        return row;
    }

    /// <summary>
    /// A published election with one race and two candidates; the first has background data,
    /// endorsements, donations and a note from other sources and a financial document.
    /// </summary>
    private static int PublishElection()
    {
        _ = TestHost.Provider;
        // Next excludes its upper bound, so keys fall from 1,000,000 to int.MaxValue - 1, and the
        // negated key used later can never match.
        var elecK = Random.Shared.Next(1_000_000, int.MaxValue);
        using var final = DbContextFactory.NewContext<VgFinalContext>();
        final.AddRange(
            Row(final, new ElecF { ElecK = elecK, StateK = "TX", Text = "Texas General", PartyK = "-", ElecDay = new DateTime(2026, 11, 3) }),
            Row(final, new RaceF { ElecK = elecK, RaceK = 10, PrimaryPartyK = "-", Text = "Governor", District = 0 }),
            Row(final, new CanF { ElecK = elecK, RaceK = 10, PrimaryPartyK = "-", CanK = 1, First = "Ann", Last = "Lee", PartyK = "R", Incumbent = true }),
            Row(final, new CanF { ElecK = elecK, RaceK = 10, PrimaryPartyK = "-", CanK = 2, First = "Bob", Last = "Ray", PartyK = "-" }),
            Row(final, new CanDataF
            {
                ElecK = elecK, RaceK = 10, PrimaryPartyK = "-", CanK = 1,
                BgEduc = "State U\nAustin\nBA\n1990\n\nnowhere\nMS\n1995\nTech\r\nDallas\r\nPhD\r\n2000",
                BgVocation = "Ranch\nOwner\n1990-2020", BgPolHeld = "Mayor\n2010-2014",
                EndorseCons = " Family Council ", DonFrLibDet = "Union PAC",
            }));
        var otherSources = Row(final, new CanNoteF { ElecK = elecK, RaceK = 10, PrimaryPartyK = "-", CanK = 1, SectionK = 9, SortOrder = 1, SourceUrl = "https://example.org/a" });
        var financial = Row(final, new CanNoteF { ElecK = elecK, RaceK = 10, PrimaryPartyK = "-", CanK = 1, SectionK = 13, SortOrder = 2, SourceUrl = "https://example.org/f" });
        final.AddRange(otherSources, financial);
        // The notes are saved first so that their generated CanNoteK values exist before the
        // localized rows refer to them.
        final.SaveChanges();
        final.AddRange(
            new CanNoteL { CanNoteK = otherSources.CanNoteK, CultureInfoK = "en-US", Note = "Said so in the paper" },
            new CanNoteL { CanNoteK = financial.CanNoteK, CultureInfoK = "en-US", Note = "Campaign report" });
        final.SaveChanges();
        return elecK;
    }

    [Fact]
    public async Task ExportBuildsElectionsWithEnrichedCandidatesAndItsClientsAndSubscribersAreKept()
    {
        var elecK = PublishElection();
        using var scope = TestHost.Provider.CreateScope();
        var exports = scope.Get<IExportRepository>();
        var messages = new List<string>();
        // The handler records each status message as "callerId:message", so the first message can
        // be checked for the caller id passed to GetAsync.
        exports.OnStatusChanged += (callerId, message) => { messages.Add($"{callerId}:{message}"); return Task.CompletedTask; };

        // Education text is read in blocks of four lines; with the lines "\n" and "\r\n", the
        // block with a blank institution is dropped, which leaves two schools with the second
        // one's degree and year.
        var export = await exports.GetAsync(7, new List<Expression<Func<ElecF, bool>>> { x => x.ElecK == elecK }, "RaceFs.CanFs");

        var race = export.Elections.Single().Races!.Single();
        Assert.Equal("Governor", race.Name);
        var ann = race.Candidates!.Single(x => x.CanK == 1);
        var bob = race.Candidates!.Single(x => x.CanK == 2);
        Assert.Equal(new[] { "State U", "Tech" }, ann.Background.Education.Select(x => x.InstitutionName));
        Assert.Equal(new[] { "PhD", "2000" }, new[] { ann.Background.Education[1].Degree, ann.Background.Education[1].Year });
        // The vocation title comes from the second line of its text, and the years of the office
        // held come from the second line of that text.
        Assert.Equal("Owner", ann.Background.Vocation.Single().Title);
        Assert.Equal("2010-2014", ann.Background.PoliticalOfficesHeld.Single().Years);
        // The endorsement text is stored with surrounding spaces, and the name is expected
        // trimmed, with its type and direction taken from the column it came from.
        Assert.Equal(("Conservative", "To", "Family Council"), ann.Endorsements.Select(x => (x.DetailType, x.Direction, x.Name)).Single());
        Assert.Equal(("Liberal", "From", "Union PAC"), ann.Donations.Select(x => (x.DetailType, x.Direction, x.Name)).Single());
        Assert.Equal("Said so in the paper", ann.InformationFromOtherSources.Single().Note);
        Assert.Equal("Campaign report", ann.FinancialSourceDocuments.Single().Note);
        // The second candidate has no CanDataF row, so no background is built and the endorsement
        // list is empty instead of null.
        Assert.Null(bob.Background);
        Assert.Empty(bob.Endorsements);
        // The first status message counts what the filter found before any candidate details are
        // built.
        Assert.Equal("7:Found 1 states, 1 elections, 1 races, 2 candidates, 0 ballot measures to export", messages[0]);
        Assert.EndsWith("[1/1:1/1:2/2]", messages.Last());

        var clients = scope.Get<IExportClientRepository>();
        var subscribers = scope.Get<IExportSubscriberRepository>();
        var clientName = "Client " + elecK;
        var client = new ExportClientModel { ClientName = clientName, ContactEmailAddress = "c@example.org", IsActive = true };
        // The client is upserted first so that its generated key can be set on both subscribers.
        await clients.UpsertAsync(client);
        await subscribers.UpsertAsync(new ExportSubscriberModel { Firstname = "Ann", Lastname = "Lee", EmailAddress = "ann@example.org", ExportClientK = client.ExportClientK });
        await subscribers.UpsertAsync(new ExportSubscriberModel { Firstname = "Bob", Lastname = "Ray", EmailAddress = "bob@example.org", ExportClientK = client.ExportClientK });
        Assert.Equal(clientName, (await clients.GetAsync(new List<Expression<Func<ExportClientT, bool>>> { x => x.ExportClientK == client.ExportClientK })).Single().ClientName);
        Assert.Equal(new[] { "Ann", "Bob" }, (await subscribers.GetAsync(new List<Expression<Func<ExportSubscriberT, bool>>> { x => x.ExportClientK == client.ExportClientK }))
            .Select(x => x.Firstname).OrderBy(x => x));
    }

    [Fact]
    public async Task QuickReturnGivesTheElectionsWithoutCandidateDetails()
    {
        var elecK = PublishElection();
        using var scope = TestHost.Provider.CreateScope();
        var exports = scope.Get<IExportRepository>();
        var messages = new List<string>();
        exports.OnStatusChanged += (_, message) => { messages.Add(message); return Task.CompletedTask; };

        // quickReturn returns the races and candidates without building details, and raises a
        // single status message.
        var export = await exports.GetAsync(1, new List<Expression<Func<ElecF, bool>>> { x => x.ElecK == elecK }, "RaceFs.CanFs", quickReturn: true);

        Assert.Equal(2, export.Elections.Single().Races!.Single().Candidates!.Count);
        Assert.All(export.Elections.Single().Races!.Single().Candidates!, x => Assert.Null(x.Background));
        Assert.Single(messages);
        // The negated key matches no election, so the export comes back with an empty list instead
        // of an error.
        Assert.Empty((await exports.GetAsync(1, new List<Expression<Func<ElecF, bool>>> { x => x.ElecK == -elecK })).Elections);
    }

    [Fact]
    public async Task ExportClientAndSubscriberUpsertsStampNewRowsUpdateStoredOnesAndDelete()
    {
        using var scope = TestHost.Provider.CreateScope();
        var clients = scope.Get<IExportClientRepository>();
        var subscribers = scope.Get<IExportSubscriberRepository>();
        var old = new DateTime(2001, 1, 1);
        var client = new ExportClientModel { ClientName = "C " + Guid.NewGuid(), ContactEmailAddress = "c@example.org", CreatedDateTime = old, ModifiedDateTime = old };
        await clients.UpsertAsync(client);
        Assert.True(client.ExportClientK > 0);
        var stored = clients.Get(new List<Expression<Func<ExportClientT, bool>>> { x => x.ExportClientK == client.ExportClientK }).Single();
        // The caller's old CreatedDateTime is replaced on insert, so the stored stamp is later
        // than the one supplied.
        Assert.True(stored.CreatedDateTime > old);

        stored.ClientName += " renamed";
        await clients.UpsertAsync(stored);
        Assert.Equal(stored.ClientName, clients.Get(new List<Expression<Func<ExportClientT, bool>>> { x => x.ExportClientK == client.ExportClientK }).Single().ClientName);

        var subscriber = new ExportSubscriberModel { Firstname = "Cy", Lastname = "Doe", EmailAddress = "cy@example.org", ExportClientK = client.ExportClientK };
        await subscribers.UpsertAsync(subscriber);
        subscriber.ExportTypeK = 3;
        // The second upsert on the same model updates the stored subscriber, as the read-back of
        // ExportTypeK shows.
        await subscribers.UpsertAsync(subscriber);
        Assert.Equal(3, subscribers.Get(new List<Expression<Func<ExportSubscriberT, bool>>> { x => x.ExportSubscriberK == subscriber.ExportSubscriberK }).Single().ExportTypeK);

        await subscribers.DeleteAsync(subscriber);
        await clients.DeleteAsync(client);
        // Deleting the already deleted client again is expected to complete without throwing.
        await clients.DeleteAsync(client);
        Assert.Empty(await subscribers.GetAsync(new List<Expression<Func<ExportSubscriberT, bool>>> { x => x.ExportClientK == client.ExportClientK }));
        Assert.Empty(await clients.GetAsync(new List<Expression<Func<ExportClientT, bool>>> { x => x.ExportClientK == client.ExportClientK }));
    }
}
