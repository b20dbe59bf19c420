/*
 * Integration tests for the person repository, plus checks of the rights computed on PersonModel
 * and of its AutoMapper mapping. Each data test gives its people a fresh last name from Tag and
 * filters every query by it. Rows left by other tests or earlier runs therefore do not change the
 * expected names or counts. The tests cover insert and lookups by key and email, and the search
 * filters of PeopleParameters. They also cover contested-race filtering, which first inserts races
 * through the election repository, along with updates and deletes, addresses and questionnaire
 * links, and running mates.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using Xunit;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Tests;

public class PeopleTests
{
    /// <summary>
    /// A last name no other test uses, so queries can be narrowed to this test's people.
    /// </summary>
    private static string Tag() => "Zz" + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Builds an unsaved person and fills LastFirst as "Last, First" itself. An email left at ""
    /// counts as having no address: the "N" email filter below finds exactly those people.
    /// </summary>
    private static PersonModel Person(string first, string last, PersRecordType type, string email = "") => new()
    {
        First = first, Last = last, LastFirst = $"{last}, {first}", StateK = "TX", Email = email,
        PersRecordTypeK = (int)type
    };

    [Fact]
    public async Task CandidatesStaffAndVolunteersAreStoredAndReadBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var people = scope.Get<IPersRepository>();
        var tag = Tag();
        var candidate = Person("Ada", tag, PersRecordType.Candidate, $"ada.{tag}@example.org");
        candidate.CandidateTypeK = (int)CandidateType.Filed;
        var staff = Person("Bob", tag, PersRecordType.Staff, $"bob.{tag}@example.org");
        staff.StaffPositionK = (int)StaffPosition.Researcher;
        var volunteer = Person("Cy", tag, PersRecordType.Staff);
        volunteer.StaffPositionK = (int)StaffPosition.Grassroots;

        // Insert returns the stored person with its new PersK, so the result replaces the local
        // model.
        candidate = await people.Insert(candidate);
        staff = await people.Insert(staff);
        await people.Insert(volunteer);

        // Keys grow in insertion order, so the staff member inserted second has the larger key.
        Assert.True(candidate.PersK > 0 && staff.PersK > candidate.PersK);
        var byId = await people.GetByID(candidate.PersK);
        // GetByID builds FullName as "First Last". It derives PersTypeK from the record type and
        // the candidate type, so a Filed candidate reads back as Candidate_Filed.
        Assert.Equal(("Ada", "Ada " + tag, (int)PersType.Candidate_Filed), (byId.First, byId.FullName, (int)byId.PersTypeK));
        Assert.Equal(staff.PersK, (await people.GetByEmail($"bob.{tag}@example.org")).PersK);
        // The Staff record type returns Bob and Cy despite their different positions, and leaves
        // out the candidate Ada.
        var staffOnly = await people.GetPeopleAsync(new PeopleParameters { NameLike = tag, RecordType = (int)PersRecordType.Staff });
        Assert.Equal(new[] { "Bob", "Cy" }, staffOnly.Select(p => p.First).OrderBy(f => f));
    }

    [Fact]
    public async Task PeopleFiltersNarrowTheSearch()
    {
        using var scope = TestHost.Provider.CreateScope();
        var people = scope.Get<IPersRepository>();
        var tag = Tag();
        var ann = Person("Ann", tag, PersRecordType.Candidate, $"ann.{tag}@example.org");
        ann.CandidateTypeK = (int)CandidateType.Announced;
        // 900001 is only a race key shared with Ben below; no race row is inserted for it.
        ann.RaceK = 900001;
        var ben = Person("Ben", tag, PersRecordType.Candidate);
        ben.CandidateTypeK = (int)CandidateType.Filed;
        // Ben holds the same key as his secondary race, so the race filter must look at both race
        // fields.
        ben.RaceSecK = 900001;
        var cal = Person("Cal", tag, PersRecordType.Candidate);
        cal.CandidateTypeK = (int)CandidateType.Filed;
        var dee = Person("Dee", tag, PersRecordType.Staff, $"dee.{tag}@example.org");
        dee.StaffPositionK = (int)StaffPosition.Panelist;
        var eve = Person("Eve", tag, PersRecordType.Staff);
        eve.StaffPositionK = (int)StaffPosition.Manager;
        // The result of Insert is dropped here. ann.PersK is still used for ExcludePersK below, so
        // Insert must also set the key on the model it is given.
        foreach (var p in new[] { ann, ben, cal, dee, eve }) await people.Insert(p);

        // Sorts the first names so that the assertions do not depend on the order the query
        // returns.
        async Task<string[]> Firsts(PeopleParameters parameters, int? maxRecords = null) =>
            (await people.GetPeopleAsync(parameters, maxRecords: maxRecords)).Select(p => p.First).OrderBy(f => f).ToArray();

        // Every word must appear in the name.
        Assert.Equal(new[] { "Ann" }, await Firsts(new PeopleParameters { NameLike = $"ann {tag.ToLower()}" }));
        // Of the three candidates, only Ben and Cal are Filed; Ann is Announced.
        Assert.Equal(new[] { "Ben", "Cal" }, await Firsts(new PeopleParameters { NameLike = tag, RecordType = (int)PersRecordType.Candidate, CandidateType = (int)CandidateType.Filed }));
        // A candidate type of -1 applies no candidate-type filter, so all three candidates match.
        Assert.Equal(new[] { "Ann", "Ben", "Cal" }, await Firsts(new PeopleParameters { NameLike = tag, RecordType = (int)PersRecordType.Candidate, CandidateType = -1 }));
        // A race matches as primary or secondary race; off the ballot means neither.
        Assert.Equal(new[] { "Ann", "Ben" }, await Firsts(new PeopleParameters { NameLike = tag, RecordType = (int)PersRecordType.Candidate, RaceK = 900001 }));
        // Cal is the only candidate with neither a primary nor a secondary race, so he is the only
        // one counted as off the ballot.
        Assert.Equal(new[] { "Cal" }, await Firsts(new PeopleParameters { NameLike = tag, RecordType = (int)PersRecordType.Candidate, IsOnBallot = false }));
        Assert.Equal(new[] { "Dee" }, await Firsts(new PeopleParameters { NameLike = tag, RecordType = (int)PersRecordType.Staff, StaffPosition = (int)StaffPosition.Panelist }));
        // "E" keeps people with an email and "N" keeps those without one; together the two lists
        // cover all five people.
        Assert.Equal(new[] { "Ann", "Dee" }, await Firsts(new PeopleParameters { NameLike = tag, HasEmailAddressStatus = "E" }));
        Assert.Equal(new[] { "Ben", "Cal", "Eve" }, await Firsts(new PeopleParameters { NameLike = tag, HasEmailAddressStatus = "N" }));
        // The search uses the lower-cased tag, while the stored address holds the tag's capital
        // letters, and it still matches. No name filter is needed because the email is unique.
        Assert.Equal(new[] { "Ann" }, await Firsts(new PeopleParameters { EmailLike = $"ann.{tag.ToLower()}" }));
        Assert.Equal(new[] { "Ben", "Cal", "Dee", "Eve" }, await Firsts(new PeopleParameters { NameLike = tag, ExcludePersK = ann.PersK }));
        // maxRecords caps the five matches at two.
        Assert.Equal(2, (await Firsts(new PeopleParameters { NameLike = tag }, maxRecords: 2)).Length);
    }

    [Fact]
    public async Task ContestedRacesOnlyKeepsPeopleWhoseRaceHasRivals()
    {
        using var scope = TestHost.Provider.CreateScope();
        var people = scope.Get<IPersRepository>();
        var elections = scope.Get<IElectionRepository>();
        var tag = Tag();
        // A random office key keeps these two races apart from races made by other runs.
        var officeK = Random.Shared.Next(1_000_000, 2_000_000);
        var contested = new RaceModel { OfficeK = officeK, DistrictInt = 1, DistrictSuffix = "", PlaceSuffix = "", GeoAreaName = "", Text = "Contested " + tag };
        var lone = new RaceModel { OfficeK = officeK, DistrictInt = 2, DistrictSuffix = "", PlaceSuffix = "", GeoAreaName = "", Text = "Lone " + tag };
        foreach (var race in new[] { contested, lone })
        {
            // Every language entry of a new race gets translation data built by the factory from
            // its own alert key before the race is inserted.
            foreach (var l in race.Languages)
                l.TranslationRaceAlertData = TranslationFactory.NewTranslationDataModel(l, l.RaceAlertK);
            // InsertRace fills RaceK, which the candidates below are linked to.
            await elections.InsertRace(race);
        }
        // Two candidates share the contested race and one stands alone, so only the first two have
        // rivals.
        foreach (var (first, race) in new[] { ("Ann", contested.RaceK), ("Ben", contested.RaceK), ("Cal", lone.RaceK) })
        {
            var p = Person(first, tag, PersRecordType.Candidate);
            p.RaceK = race;
            await people.Insert(p);
        }

        // The "RaceKNavigation" include loads the race row, which the CandidateCount check reads
        // through PrimaryRace.
        var found = (await people.GetPeopleAsync(new PeopleParameters { NameLike = tag, ContestedRacesOnly = true }, "RaceKNavigation")).ToList();

        Assert.Equal(new[] { "Ann", "Ben" }, found.Select(p => p.First).OrderBy(f => f));
        Assert.All(found, p => Assert.Equal(2, p.PrimaryRace.CandidateCount));
        // GetSameRaceCandidates is compared without sorting: it must list Ann and Ben in that
        // order.
        Assert.Equal(new[] { "Ann", "Ben" }, (await people.GetSameRaceCandidates(contested.RaceK)).Select(p => p.First));
    }

    [Fact]
    public async Task UpdateRewritesThePersonAndDeleteRemovesIt()
    {
        using var scope = TestHost.Provider.CreateScope();
        var people = scope.Get<IPersRepository>();
        var tag = Tag();
        var person = await people.Insert(Person("Ann", tag, PersRecordType.Staff, $"ann.{tag}@example.org"));
        var other = await people.Insert(Person("Ben", tag, PersRecordType.Staff));

        person.City = "Austin";
        // Update turns a null OtherNames into "", as the returned model shows.
        person.OtherNames = null;
        var updated = await people.Update(person);
        other.City = "Waco";
        // UpdateSimple also writes City, which the read-back below confirms.
        await people.UpdateSimple(other);

        Assert.Equal(("Austin", ""), (updated.City, updated.OtherNames));
        Assert.Equal("Austin", (await people.GetByID(person.PersK)).City);
        Assert.Equal("Waco", (await people.GetByID(other.PersK)).City);
        Assert.Equal("Ben " + tag, await people.GetPersFullNameByID(other.PersK));

        await people.Delete(person);
        await people.Delete(person.PersK); // a person no longer stored is passed over

        // Once deleted, the person is not found by email; GetByEmail gives null.
        Assert.Null(await people.GetByEmail($"ann.{tag}@example.org"));
        // For a key with no stored person, GetPersFullNameByID gives "" rather than null or an
        // error.
        Assert.Equal("", await people.GetPersFullNameByID(person.PersK));
        Assert.Equal(new[] { "Ben" }, (await people.GetPeopleAsync(new PeopleParameters { NameLike = tag })).Select(p => p.First));
    }

    [Fact]
    public async Task AddressesAndQuestionnaireLinksAreInsertedThenUpdated()
    {
        using var scope = TestHost.Provider.CreateScope();
        var people = scope.Get<IPersRepository>();
        var person = await people.Insert(Person("Ann", Tag(), PersRecordType.Candidate));

        // Two addresses of different types for one person; IdentityK is left unset on both.
        var home = new AddrModel { PersK = person.PersK, AddrTypeK = "S1", Text = "1 Main St" };
        var work = new AddrModel { PersK = person.PersK, AddrTypeK = "S2", Text = "2 Oak St" };
        await people.UpsertPersonAddressAsync(home);
        await people.UpsertPersonAddressAsync(work);
        home.Text = "3 Elm St";
        // The first upsert set home's IdentityK, so this call rewrites that row instead of adding
        // a third.
        await people.UpsertPersonAddressAsync(home);
        await people.DeletePersonAddressAsync(work);

        Assert.True(home.IdentityK > 0);
        var stored = await people.GetPersonAddressesAsync(person);
        // One row is left: the work address is gone, and home keeps its identity with the new
        // text.
        Assert.Equal(new[] { (home.IdentityK, "3 Elm St") }, stored.Select(a => (a.IdentityK, a.Text)));

        // Links are keyed by person and survey; neither model sets an agreed date.
        await people.Upsert(new PersonQuestionnaireLinkModel { PersK = person.PersK, SurveyK = 7 });
        await people.Upsert(new PersonQuestionnaireLinkModel { PersK = person.PersK, SurveyK = 8 });
        var link = await people.GetQuestionnaireLinksByIDs(person.PersK, 7);
        link.HasAgreedDate = new DateTime(2028, 1, 2);
        // A link read back, changed and upserted updates its row, and survey 8 keeps no date.
        await people.Upsert(link);

        var links = (await people.GetQuestionnaireLinks(person)).OrderBy(l => l.SurveyK).ToList();
        Assert.Equal(new[] { (7, true), (8, false) }, links.Select(l => (l.SurveyK, l.HasAgreedDate.HasValue)));
        Assert.Equal(new DateTime(2028, 1, 2), (await people.GetQuestionnaireLinksByIDs(person.PersK, 7)).HasAgreedDate);
        // A survey with no link gives null.
        Assert.Null(await people.GetQuestionnaireLinksByIDs(person.PersK, 9));
        // A new model with the keys of an existing link overwrites that link's agreed date.
        await people.Upsert(new PersonQuestionnaireLinkModel { PersK = person.PersK, SurveyK = 8, HasAgreedDate = new DateTime(2028, 3, 4) });
        Assert.Equal(new DateTime(2028, 3, 4), (await people.GetQuestionnaireLinksByIDs(person.PersK, 8)).HasAgreedDate);
    }

    [Fact]
    public async Task RunningMateIsSetAndRemoved()
    {
        using var scope = TestHost.Provider.CreateScope();
        var people = scope.Get<IPersRepository>();
        var tag = Tag();
        var primary = await people.Insert(Person("Ann", tag, PersRecordType.Candidate));
        var mate = await people.Insert(Person("Ben", tag, PersRecordType.Candidate));

        // Links the mate to the primary candidate under race key 900002.
        await people.SetRunningMate(primary.PersK, mate.PersK, 900002);
        var set = await people.GetByID(mate.PersK);
        await people.RemoveMeAsRunningMate(mate.PersK);
        var removed = await people.GetByID(mate.PersK);

        // Setting a running mate marks the mate and points RunningMateCanK at the primary. It also
        // gives the mate the race and the Announced candidate type.
        Assert.Equal((true, (int?)primary.PersK, (int?)900002, (int?)(int)CandidateType.Announced), (set.IsRunningMate, set.RunningMateCanK, set.RaceK, set.CandidateTypeK));
        // Removal clears the flag and the link to the primary; RaceK is not checked afterwards.
        Assert.Equal((false, (int?)null), (removed.IsRunningMate, removed.RunningMateCanK));
    }

    [Fact]
    public void ActiveTrainedOrApprovedStaffHoldTheirPositionsRights()
    {
        // Builds an active staff member in memory only. The rights below are computed on the model
        // without touching the database.
        PersonModel Staff(StaffPosition position, StaffOnboardingStatus status, string partnerK = null) => new()
        {
            PersK = 1, PersRecordTypeK = (int)PersRecordType.Staff, PersActiveTypeK = (int)PersActiveType.Active,
            StaffOnboardingStatusK = (int)status, StaffPositionK = (int)position, PartnerK = partnerK, StateK = "TX"
        };
        var programmer = Staff(StaffPosition.Programmer, StaffOnboardingStatus.Trained);
        // A manager with partner key "P1" and onboarding status Approved.
        var manager = Staff(StaffPosition.Manager, StaffOnboardingStatus.Approved, "P1");

        // A programmer may change any profile's status without any granted right.
        Assert.True(programmer.CanChangeProfileStatus(2, (int)StaffPosition.Administrator, "CA"));
        // A programmer also counts as an administrator.
        Assert.Equal((true, true, false, false), (programmer.IsProgrammer, programmer.IsAdministrator, programmer.IsManager, programmer.IsPartnerContact));
        Assert.Equal((false, false, true, true), (manager.IsProgrammer, manager.IsAdministrator, manager.IsManager, manager.IsPartnerContact));
        // This manager differs from the one above in status and in having no partner key, and is
        // not a partner contact.
        Assert.False(Staff(StaffPosition.Manager, StaffOnboardingStatus.Trained).IsPartnerContact);
        // The position alone is not enough: a programmer who is only Invited is not treated as a
        // programmer.
        Assert.False(Staff(StaffPosition.Programmer, StaffOnboardingStatus.Invited).IsProgrammer);
    }

    [Fact]
    public void PersonMapsToItsRecordAndBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var mapper = scope.Get<AutoMapper.IMapper>();
        var person = Person("Ann", "Lee", PersRecordType.Candidate, "ann@example.org");
        person.PersK = 42;
        person.RaceK = 7;
        person.Deceased = false;
        person.CandidateOnBallot = true;
        person.NeverContactAgain = true;
        // The address carries its own identity so it can be followed through both mappings.
        person.Addresses.Add(new AddrModel { PersK = 42, AddrTypeK = "S1", IdentityK = 5, Text = "1 Main St" });

        // The helper never sets FullName, so the mapping derives "Ann Lee" from the first and last
        // names.
        var record = mapper.Map<PRIVEMEX.Data.Db.VG.PersT>(person);
        var back = mapper.Map<PersonModel>(record);

        Assert.Equal(("Ann Lee", "Lee, Ann", 7), (record.FullName, record.LastFirst, record.RaceK.GetValueOrDefault()));
        // Key, names, email, race and the three flags all survive the trip to PersT and back; the
        // nullable flags come back with their values.
        Assert.Equal((42, "Ann", "ann@example.org", (int?)7, true, true, false),
            (back.PersK, back.First, back.Email, back.RaceK, back.NeverContactAgain, back.CandidateOnBallot.GetValueOrDefault(), back.Deceased.GetValueOrDefault()));
        Assert.Equal("1 Main St", back.Addresses.Single().Text);
    }
}
