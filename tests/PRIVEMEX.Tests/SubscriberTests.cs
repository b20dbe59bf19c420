/*
 * Exercises the voter-history repositories against the shared test host, one scope per test.
 * Subscribers, partner links, voters, voter and visit addresses, visits, visit contacts and stored
 * ballot choices are written, then read back through filters, includes, take limits and deletes.
 * Every test builds its rows around a GUID-derived value, so counts and Single checks see only
 * that test's rows in the shared database. Upserts are expected to write the generated key back
 * into the model they are given, and a second upsert of the same model updates that row rather
 * than adding one.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models.VgHistory;
using PRIVEMEX.Data.Repositories.VgHistory;
using Xunit;

namespace PRIVEMEX.Tests;

public class SubscriberTests
{
    /// <summary>
    /// Appends the first 8 characters of a new GUID in format "N" (no hyphens) to the prefix, so
    /// "p" gives a 9-character key that filters on this test's rows alone.
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Builds an unsaved visit with fixed address, referral and browser data, and partner "pm"
    /// unless one is given. VisitK is left unset; later steps use the value the insert or upsert
    /// fills in.
    /// </summary>
    private static VisitModel Visit(int voterK, DateTime time, string partnerK = "pm") => new()
    {
        VoterK = voterK, TimeStamp = time, PartnerK = partnerK, MatchedAddr = "1 Main St, Austin, TX", ReferralType = "web",
        IP = "10.0.0.1", Browser = "Firefox", ReferringURL = "https://example.org",
    };

    [Fact]
    public async Task SubscribersVotersChoicesVisitsAndContactsAreStoredAndReadBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var voters = scope.Get<TalraRiaRepository>();
        var subscribers = scope.Get<ISubscriberRepository>();
        var visits = scope.Get<IVisitRepository>();
        var choices = scope.Get<TalraRiaChoicesRepository>();
        var contacts = scope.Get<IVisitContactRepository>();
        var partnerK = Unique("p");

        var voterK = await voters.UpsertAsync(new VoterModel { mrAddress = "1 Main St", mrCity = "Austin", mrState = "TX", mrZip = "78701", Email = "ann@example.org" });
        var ann = new EmailListSubscriberModel { EmailAddress = "ann@example.org", FirstName = "Ann", LastName = "Lee" };
        var bob = new EmailListSubscriberModel { EmailAddress = "bob@example.org", FirstName = "Bob", LastName = "Ray" };
        await subscribers.UpsertAsync(ann);
        await subscribers.UpsertAsync(bob);
        // The partner links use the keys that the two subscriber upserts above wrote back into ann
        // and bob, so they must come after those upserts.
        await subscribers.InsertAsync(new EmailListSubscriberPartnerModel { PartnerK = partnerK, EmailListSubscriberK = ann.EmailListSubscriberK });
        await subscribers.InsertAsync(new EmailListSubscriberPartnerModel { PartnerK = partnerK, EmailListSubscriberK = bob.EmailListSubscriberK });

        var visit = Visit(voterK, DateTime.UtcNow, partnerK);
        visit.EmailListSubscriberK = ann.EmailListSubscriberK;
        await visits.InsertAsync(visit);
        await visits.InsertAsync(new VisitContactModel { VisitK = visit.VisitK, PartnerK = partnerK, Email = "ann@example.org", Reference = "r1", ContactType = "signup", TimeStamp = DateTime.UtcNow });
        await choices.UpsertAsync(new VoterChoicesModel { VoterK = voterK, ElecK = 1, VoterChoicesJson = "{\"Races\":[]}", LastModifiedDate = DateTime.UtcNow });
        await choices.UpsertAsync(new VoterChoicesModel { VoterK = voterK, ElecK = 2, VoterChoicesJson = "{\"BallotMeasures\":[]}", LastModifiedDate = DateTime.UtcNow });

        // The partner key was stored in lower case and is looked up in upper case, so this lookup
        // is expected to ignore case.
        var forPartner = await subscribers.GetForPartnerAsync(partnerK.ToUpper());
        Assert.Equal(new[] { "Ann", "Bob" }, forPartner.Select(x => x.FirstName).OrderBy(x => x));
        Assert.Equal("Austin", (await voters.GetByIDAsync(voterK)).mrCity);
        var latest = await visits.GetLatestForVoter(voterK);
        Assert.Equal(visit.VisitK, latest.VisitK);
        Assert.Equal(ann.EmailListSubscriberK, latest.EmailListSubscriberK);
        // The string names the navigation to include; the check on contact.Visit below relies on
        // it being loaded.
        var contact = (await contacts.GetAsync(x => x.VisitK == visit.VisitK, "VisitKNavigation")).Single();
        Assert.Equal("signup", contact.ContactType);
        Assert.Equal(partnerK, contact.Visit.PartnerK);
        Assert.Equal(new[] { "{\"Races\":[]}", "{\"BallotMeasures\":[]}" },
            (await choices.GetAsync(x => x.VoterK == voterK)).OrderBy(x => x.ElecK).Select(x => x.VoterChoicesJson));
        // Delete by voter key removes every choices row of that voter, here both election 1 and
        // election 2.
        choices.Delete(voterK);
        Assert.Empty(await choices.GetAsync(x => x.VoterK == voterK));
    }

    [Fact]
    public async Task SubscriberUpsertInsertsThenStampsUpdatesAndReadsHonourFiltersTakeAndDelete()
    {
        using var scope = TestHost.Provider.CreateScope();
        var subscribers = scope.Get<ISubscriberRepository>();
        var lastName = Unique("n");
        // LastModifiedDate is set to the year 2000 so the later check can show that the update
        // stamps the current time over it.
        var first = new EmailListSubscriberModel { EmailAddress = "a@example.org", FirstName = "A", LastName = lastName, LastModifiedDate = new DateTime(2000, 1, 1) };
        await subscribers.UpsertAsync(first);
        await subscribers.UpsertAsync(new EmailListSubscriberModel { EmailAddress = "b@example.org", FirstName = "B", LastName = lastName });
        Assert.True(first.EmailListSubscriberK > 0);

        first.City = "Waco";
        await subscribers.UpsertAsync(first);
        var filters = new List<Expression<Func<EmailListSubscriberT, bool>>> { x => x.LastName == lastName };
        var stored = (await subscribers.GetAsync(new List<Expression<Func<EmailListSubscriberT, bool>>> { x => x.EmailListSubscriberK == first.EmailListSubscriberK })).Single();
        Assert.Equal("Waco", stored.City);
        // The date lies within five minutes of now, far from the year 2000 value supplied, so the
        // repository set it itself.
        Assert.True(stored.LastModifiedDate > DateTime.UtcNow.AddMinutes(-5));
        Assert.Equal(2, subscribers.Get(filters).Count());
        // Two rows match the filters and take: 1 limits the result to one.
        Assert.Single(await subscribers.GetAsync(filters, take: 1));
        // The filters in the list are combined, so adding FirstName == "B" leaves one of the two
        // rows.
        Assert.Single(await subscribers.GetAsync(filters.Append(x => x.FirstName == "B").ToList()));

        // A partner link is stored once however often it is inserted.
        var link = new EmailListSubscriberPartnerModel { PartnerK = lastName, EmailListSubscriberK = first.EmailListSubscriberK };
        await subscribers.InsertAsync(link);
        await subscribers.InsertAsync(link);
        // The typed lambda parameter picks the overload that reads the partner-link table, not the
        // subscriber table.
        Assert.Single(await subscribers.GetAsync((EmailListSubscriberPartnerR x) => x.PartnerK == lastName));
        await subscribers.DeleteAsync(link);
        // With the link gone, the partner lookup returns nothing even though subscriber A still
        // exists.
        Assert.Empty(await subscribers.GetForPartnerAsync(lastName));

        // Deleting A leaves only B under the shared last name.
        await subscribers.DeleteAsync(first);
        Assert.Single(await subscribers.GetAsync(filters));
    }

    [Fact]
    public async Task VoterUpsertReturnsItsKeyAndLimitedReadsKeepTheLatestVisitAndAddress()
    {
        using var scope = TestHost.Provider.CreateScope();
        var voters = scope.Get<TalraRiaRepository>();
        var visits = scope.Get<IVisitRepository>();
        var city = Unique("c");
        var voter = new VoterModel { mrCity = city, mrState = "TX" };
        // The new key is both returned and written into voter, so the second upsert of the same
        // object updates that row and returns the same key.
        var voterK = await voters.UpsertAsync(voter);
        Assert.Equal(voterK, voter.VoterK);
        voter.mrZip = "76701";
        Assert.Equal(voterK, await voters.UpsertAsync(voter));

        await visits.InsertAsync(Visit(voterK, new DateTime(2024, 1, 1)));
        var lastVisit = Visit(voterK, new DateTime(2025, 1, 1));
        await visits.InsertAsync(lastVisit);
        var oldAddress = new VoterAddressModel { VoterK = voterK, MatchedAddr = "old", LookupTime = new DateTime(2024, 1, 1), StateK = "TX" };
        var newAddress = new VoterAddressModel { VoterK = voterK, MatchedAddr = "new", LookupTime = new DateTime(2025, 1, 1), StateK = "TX" };
        await voters.UpsertAsync(oldAddress);
        await voters.UpsertAsync(newAddress);
        // Both upserts use the same visit and voter address pair. The February one replaces the
        // January one instead of adding a row, as the Single read below shows.
        await voters.UpsertAsync(new VisitAddressModel { VisitK = lastVisit.VisitK, VoterAddrK = newAddress.VoterAddrK, LookupTime = new DateTime(2025, 1, 1) });
        await voters.UpsertAsync(new VisitAddressModel { VisitK = lastVisit.VisitK, VoterAddrK = newAddress.VoterAddrK, LookupTime = new DateTime(2025, 2, 1) });

        // The limited read carries only the most recent visit, the 2025 one of the two inserted.
        var limited = (await voters.GetLimitedAsync(x => x.mrCity == city)).Single();
        Assert.Equal("76701", limited.mrZip);
        Assert.Equal(lastVisit.VisitK, limited.Visits.Single().VisitK);
        // Both voter addresses stay stored, old and new, as separate rows.
        Assert.Equal(2, (await voters.GetAsync((VoterAddrT x) => x.VoterK == voterK)).Count());
        Assert.Equal(new DateTime(2025, 2, 1), (await voters.GetAsync((VisitAddrRT x) => x.VisitK == lastVisit.VisitK)).Single().LookupTime);
        // includeVoter loads the related voter, whose key matches the one the visit was built
        // with.
        Assert.Equal(voterK, visits.GetByID(lastVisit.VisitK, includeVoter: true).VoterK);

        voters.Delete(voter);
        Assert.Null(voters.GetByID(voterK));
        // No voter has key -1, so the latest-visit lookup gives null.
        Assert.Null(await visits.GetLatestForVoter(-1));
    }

    [Fact]
    public async Task VisitContactAndChoiceUpsertsInsertThenUpdateAndContactsDelete()
    {
        using var scope = TestHost.Provider.CreateScope();
        var visits = scope.Get<IVisitRepository>();
        var contacts = scope.Get<IVisitContactRepository>();
        var choices = scope.Get<TalraRiaChoicesRepository>();
        var partnerK = Unique("p");

        var visit = Visit(0, DateTime.UtcNow, partnerK);
        // The first upsert inserts and fills VisitK; the second, after Culture changes, updates
        // the same row, so the partner filter still finds exactly one.
        await visits.UpsertAsync(visit);
        Assert.True(visit.VisitK > 0);
        visit.Culture = "es-US";
        await visits.UpsertAsync(visit);
        Assert.Equal("es-US", (await visits.GetAsync(x => x.PartnerK == partnerK)).Single().Culture);

        var contact = new VisitContactModel { VisitK = visit.VisitK, PartnerK = partnerK, Reference = "r", ContactType = "email", TimeStamp = DateTime.UtcNow };
        await contacts.UpsertAsync(contact);
        Assert.True(contact.VisitContactK > 0);
        contact.ContactType = "phone";
        await contacts.UpsertAsync(contact);
        // A second contact under the same partner gives the take: 1 check two rows to limit, and
        // leaves one row after the delete below.
        await contacts.UpsertAsync(new VisitContactModel { VisitK = visit.VisitK, PartnerK = partnerK, Reference = "r2", ContactType = "email", TimeStamp = DateTime.UtcNow });
        Assert.Equal("phone", contacts.GetByID(contact.VisitContactK).ContactType);
        Assert.Single(await contacts.GetAsync(x => x.PartnerK == partnerK, take: 1));
        contacts.Delete(contact);
        Assert.Null(await contacts.GetByIDAsync(contact.VisitContactK));
        Assert.Single(await contacts.GetAsync(x => x.PartnerK == partnerK));

        // Derives a voter key from the fresh visit key, so visit 42 gives voter 100042, letting
        // the Single read of choices below see only this test's row.
        var voterK = visit.VisitK + 100000;
        var pick = new VoterChoicesModel { VoterK = voterK, ElecK = 7, VoterChoicesJson = "{}", LastModifiedDate = DateTime.UtcNow };
        await choices.UpsertAsync(pick);
        pick.VoterChoicesJson = "{\"Races\":[{\"RaceK\":3}]}";
        // The second upsert for the same voter and election must update the JSON in place; an
        // insert would make the Single read fail.
        await choices.UpsertAsync(pick);
        Assert.Equal(pick.VoterChoicesJson, (await choices.GetAsync(x => x.VoterK == voterK)).Single().VoterChoicesJson);
    }
}
