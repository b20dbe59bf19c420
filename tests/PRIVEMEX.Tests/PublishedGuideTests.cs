/*
 * Integration tests for the published-guide repositories in the VgFinal database: elections,
 * races, candidates, ballot measures with their endorsers and notes, and candidate data, plus the
 * AutoMapper maps between models and rows. Helpers build models with fixed lookup values and blank
 * texts. NewElecK picks an election key that is unused both as a published key and as its preview
 * counterpart. Candidates are written straight into the context, as the publish procedure would
 * write them, while the other entities go through repository upserts; the tests then read
 * everything back through the repositories.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Repositories.VgFinal;
using PRIVEMEX.Data.Libs;
using Xunit;

namespace PRIVEMEX.Tests;

public class PublishedGuideTests
{
    /// <summary>
    /// A published election key (below the preview offset) no other test takes.
    /// </summary>
    private static int NewElecK()
    {
        using var context = DbContextFactory.NewContext<VgFinalContext>();
        // Random.Next excludes its upper bound, so keys range from 1000 to 9998; the loop retries
        // until neither the key nor its preview-offset twin exists.
        while (true)
        {
            var elecK = Random.Shared.Next(1000, 9999);
            if (!context.ElecFs.Any(e => e.ElecK == elecK || e.ElecK == elecK + ElectionModel.ElecK_OffsetForPreview)) return elecK;
        }
    }

    private static async Task<ElectionModel> NewElection(IElectionRepository elections, int elecK, string text, int publishType = 10)
    {
        // The office types the races and measures name are lookup rows the election reads join to.
        using (var context = DbContextFactory.NewContext<VgFinalContext>())
        {
            // Races use office type 60 and measures use 230, so these lookup rows are added only
            // when absent and are shared by every test.
            foreach (var (officeTypeK, name) in new[] { (60, "StateSenate"), (230, "Proposition") })
                if (!context.OfficeTypeFNs.Any(t => t.OfficeTypeK == officeTypeK))
                    context.OfficeTypeFNs.Add(new OfficeTypeFN { OfficeTypeK = officeTypeK, OfficeTypeCode = name, Enum = name, Text = name });
            context.SaveChanges();
        }
        // The default publish type of 10 applies unless a test passes another; the election day is
        // fixed.
        var election = new ElectionModel { ElecK = elecK, StateK = "TX", ElecDay = new DateTime(2030, 11, 5), Text = text, PartyK = "-", ElecPublishTypeK = publishType };
        await elections.Upsert(election);
        return election;
    }

    /// <summary>
    /// Races default to voting district "TX-1"; the preview test passes " " to make one race count
    /// as misconfigured.
    /// </summary>
    private static RaceModel Race(int elecK, int raceK, string text, string votingDistrict = "TX-1") => new()
    {
        ElecK = elecK, RaceK = raceK, PrimaryPartyK = "", OfficeLevelK = 30, OfficeTypeK = 60, DistrictSuffix = "", Text = text,
        LocMatchCode = "", LocDistTypeK = "-", VotingDistrict = votingDistrict, RunningMateRaceName = "", IsReadyToPublish = true
    };

    /// <summary>
    /// The object with every text it leaves out empty, as the published rows hold them.
    /// </summary>
    private static T Blank<T>(T item)
    {
        // Only writable string properties that are still null are touched, so values a caller
        // already set survive. Properties come from typeof(T), the static type, not the runtime
        // type.
        foreach (var property in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.GetValue(item) is null))
            property.SetValue(item, "");
        return item;
    }

    private static CandidateModel Candidate(int elecK, int raceK, int canK, string first, string last) => Blank(new CandidateModel
    {
        ElecK = elecK, RaceK = raceK, PrimaryPartyK = "", CanK = canK, PartyK = "R", First = first, Last = last
    });

    /// <summary>
    /// Published candidates are written by the publish procedure, so they are stored through the
    /// context.
    /// </summary>
    private static void StoreCandidates(params CandidateModel[] candidates)
    {
        using var context = DbContextFactory.NewContext<VgFinalContext>();
        // Only the key, party and name fields are copied; Blank then empties the remaining texts,
        // and the winner status is set to a single space.
        foreach (var c in candidates)
            context.CanFs.Add(Blank(new CanF { ElecK = c.ElecK, RaceK = c.RaceK, PrimaryPartyK = c.PrimaryPartyK, CanK = c.CanK, PartyK = c.PartyK, First = c.First, Last = c.Last, WinnerStatusCode = " " }));
        context.SaveChanges();
    }

    private static BallotMeasureModel Measure(int elecK, int ballotMeasureK, string text)
    {
        var measure = Blank(new BallotMeasureModel { ElecK = elecK, BallotMeasureK = ballotMeasureK, OfficeTypeK = 230, Text = text, StatusCode = "A" });
        // Each language entry on the measure gets the measure's own keys so it is stored under
        // that measure.
        foreach (var l in measure.Languages)
        {
            Blank(l);
            l.ElecK = elecK;
            l.BallotMeasureK = ballotMeasureK;
        }
        return measure;
    }

    private static BallotMeasureNoteModel Note(int elecK, int ballotMeasureK, string text)
    {
        // The note key is fixed at 1, so each measure in these tests gets at most one note.
        var note = Blank(new BallotMeasureNoteModel { ElecK = elecK, BallotMeasureK = ballotMeasureK, BallotMeasureNoteK = 1, Note = text });
        foreach (var l in note.Languages)
        {
            Blank(l);
            (l.ElecK, l.BallotMeasureK, l.BallotMeasureNoteK) = (elecK, ballotMeasureK, 1);
        }
        return note;
    }

    [Fact]
    public async Task PublishedElectionIsReadBackWithItsRacesCandidatesAndMeasures()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var races = scope.Get<IRaceRepository>();
        var candidates = scope.Get<ICandidateRepository>();
        var measures = scope.Get<IBallotMeasureRepository>();
        var elecK = NewElecK();

        await NewElection(elections, elecK, "2030 General Election");
        await races.Upsert(Race(elecK, 1, "US Senate"));
        await races.Upsert(Race(elecK, 2, "Governor"));
        StoreCandidates(Candidate(elecK, 1, 101, "Ann", "Lee"), Candidate(elecK, 1, 102, "Ben", "Ray"), Candidate(elecK, 2, 103, "Cal", "Fox"));
        var dee = Candidate(elecK, 2, 104, "Dee", "Kim");
        dee.GradeK = (int)PRIVEMEX.Data.Libs.DbEnums.Grade.Conservative;
        await candidates.UpsertAsync(dee);
        await candidates.UpsertAsync(Candidate(elecK, 2, 105, "Eve", "Orr"));
        await measures.UpsertAsync(Measure(elecK, 1, "Prop 1"));
        await measures.UpsertAsync(Measure(elecK, 2, "Prop 2"));

        Assert.Equal("2030 General Election", elections.GetByID(elecK).Text);
        Assert.Equal("Governor", races.GetByID(2, elecK).Text);
        // Race 1 holds Ann and Ben (101 and 102), giving a count of 2.
        Assert.Equal(2, await races.GetCandidateCountForRace(1, elecK));
        // The "racef" include loads each candidate's race, which supplies the race texts compared
        // below.
        var read = (await candidates.GetAsync((CanF c) => c.ElecK == elecK, "racef")).OrderBy(c => c.CanK).ToList();
        Assert.Equal(new[] { ("Ann", "US Senate"), ("Ben", "US Senate"), ("Cal", "Governor"), ("Dee", "Governor"), ("Eve", "Governor") }, read.Select(c => (c.First, c.Race.Text)));
        // Ordered by CanK 101 to 105, index 3 is Dee (104), the only candidate given a grade; its
        // Grade navigation is expected to read "Conservative".
        Assert.Equal(((int?)PRIVEMEX.Data.Libs.DbEnums.Grade.Conservative, "Conservative"), (read[3].GradeK, read[3].Grade.Text));
        Assert.Null(read[4].GradeK);
        Assert.Equal(new[] { "Prop 1", "Prop 2" }, (await measures.GetAsync(m => m.ElecK == elecK)).Select(m => m.Text).OrderBy(t => t));
        // One election record is expected, carrying both races and both measures.
        var record = (await elections.GetElectionRecordsAsync([e => e.ElecK == elecK])).Single();
        Assert.Equal((2, 2), (record.Races.Count, record.BallotMeasures.Count));
    }

    [Fact]
    public async Task PreviewAndPublishedElectionsAreToldApart()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var races = scope.Get<IRaceRepository>();
        var elecK = NewElecK();
        // ElecK_ForPreview gives the preview key for the published key, so the two elections
        // differ only in which range their key falls in.
        var previewK = ElectionModel.ElecK_ForPreview(elecK);
        var published = await NewElection(elections, elecK, "2030 Primary", publishType: 20);
        var preview = await NewElection(elections, previewK, "2030 Primary preview", publishType: 20);
        await races.Upsert(Race(previewK, 1, "Senate"));
        await races.Upsert(Race(previewK, 2, "House", votingDistrict: " "));

        Assert.Contains(await elections.GetPreviewElections(99), e => e.ElecK == previewK);
        Assert.DoesNotContain(await elections.GetPreviewElections(99), e => e.ElecK == elecK);
        // Both elections have publish type 20; the published one is expected in the list for 20
        // but not in the one for 30.
        Assert.Contains(await elections.GetPublishedElections(20), e => e.ElecK == elecK);
        Assert.DoesNotContain(await elections.GetPublishedElections(30), e => e.ElecK == elecK);
        Assert.True(await elections.IsElecPreview(previewK) && await elections.IsElecPublished(elecK));
        Assert.False(await elections.IsElecPreview(elecK) || await elections.IsElecPublished(previewK));
        Assert.False(elections.ArePreviewRacesConfiguredProperly(previewK));
        Assert.True(elections.ArePreviewRacesConfiguredProperly(elecK));

        // Deleting a published election through the preview delete is expected to throw, and null
        // to throw ArgumentNullException, before the real preview delete runs.
        await Assert.ThrowsAsync<InvalidOperationException>(() => elections.DeletePreviewElection(published));
        await Assert.ThrowsAsync<ArgumentNullException>(() => elections.DeletePreviewElection(null));
        await elections.DeletePreviewElection(preview);

        Assert.Null(elections.GetByID(previewK));
        Assert.NotNull(elections.GetByID(elecK));
    }

    [Fact]
    public async Task CandidatesAndMeasuresArePagedInOrder()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var races = scope.Get<IRaceRepository>();
        var candidates = scope.Get<ICandidateRepository>();
        var measures = scope.Get<IBallotMeasureRepository>();
        var elecK = NewElecK();
        await NewElection(elections, elecK, "2030 General");
        await races.Upsert(Race(elecK, 1, "Council"));
        // Names are stored out of alphabetical order, so the paged results must come from sorting,
        // not from insert order.
        var names = new[] { "Eve", "Ann", "Dee", "Ben", "Cal" };
        for (var i = 0; i < names.Length; i++)
        {
            StoreCandidates(Candidate(elecK, 1, 200 + i, names[i], names[i] + "son"));
            await measures.UpsertAsync(Measure(elecK, 10 + i, "Prop " + names[i]));
        }

        // Sorted by first name the pages run Ann, Ben | Cal, Dee | Eve; pages count from 1, so
        // page 2 holds Cal and Dee and page 3 holds only Eve. Five rows at two per page give 3
        // pages.
        var page = await candidates.GetAsyncPaged([c => c.ElecK == elecK], c => c.First, page: 2, pageSize: 2);
        var lastPage = await candidates.GetAsyncPaged([c => c.ElecK == elecK], c => c.First, page: 3, pageSize: 2);
        // Page 1 with size 3 sorted by text gives Prop Ann, Prop Ben, Prop Cal, while TotalCount
        // still counts all 5 measures.
        var measurePage = await measures.GetAsyncPaged([m => m.ElecK == elecK], m => m.Text, page: 1, pageSize: 3);

        Assert.Equal(new[] { "Cal", "Dee" }, page.Results.Select(c => c.First));
        Assert.Equal((5, 3), (page.TotalCount, page.NumPages));
        Assert.Equal(new[] { "Eve" }, lastPage.Results.Select(c => c.First));
        Assert.Equal(new[] { "Prop Ann", "Prop Ben", "Prop Cal" }, measurePage.Results.Select(m => m.Text));
        Assert.Equal(5, measurePage.TotalCount);
    }

    [Fact]
    public async Task UpsertsUpdateMatchingRowsAndInsertTheRest()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var races = scope.Get<IRaceRepository>();
        var candidates = scope.Get<ICandidateRepository>();
        var measures = scope.Get<IBallotMeasureRepository>();
        var elecK = NewElecK();
        var election = await NewElection(elections, elecK, "2030 Primary");
        var race = Race(elecK, 1, "Senate");
        await races.Upsert(race);
        var candidate = Candidate(elecK, 1, 301, "Ann", "Lee");
        StoreCandidates(candidate);
        var measure = Measure(elecK, 1, "Prop 1");
        measure.Languages.Clear(); // language keys are not handed back, so a second save would add them again
        await measures.UpsertAsync(measure);

        election.Text = "2030 Primary Runoff";
        await elections.Upsert(election);
        race.Text = "US Senate";
        await races.Upsert(race);
        // Same election and race key as the first race but with a different primary party, so it
        // is expected to be stored as a second row rather than replacing the first.
        var partyRace = Race(elecK, 1, "US Senate (R)");
        partyRace.PrimaryPartyK = "R";
        await races.Upsert(partyRace);
        // The candidate is read back from the stored row before it is changed, so the upsert finds
        // its existing row and updates it.
        candidate = (await candidates.GetAsync((CanF c) => c.ElecK == elecK)).Single();
        candidate.About = "Rancher";
        await candidates.UpsertAsync(candidate);
        measure.Text = "Proposition 1";
        await measures.UpsertAsync(measure);

        // The election is upserted twice, yet it is expected to keep 2 languages, so the update
        // must not add its language rows again.
        Assert.Equal(("2030 Primary Runoff", 2), (elections.GetByID(elecK).Text, (await elections.GetAsync([e => e.ElecK == elecK], "ElecLs")).Single().Languages.Count));
        Assert.Equal(new[] { ("", "US Senate"), ("R", "US Senate (R)") }, (await races.GetAsync([r => r.ElecK == elecK])).Select(r => (r.PrimaryPartyK, r.Text)).OrderBy(r => r.PrimaryPartyK));
        Assert.Equal(new[] { "Rancher" }, (await candidates.GetAsync([c => c.ElecK == elecK])).Select(c => c.About));
        Assert.Equal(new[] { "Proposition 1" }, (await measures.GetAsync(m => m.ElecK == elecK)).Select(m => m.Text));
    }

    [Fact]
    public async Task EndorsersAndNotesAreReadForTheirMeasure()
    {
        using var scope = TestHost.Provider.CreateScope();
        var measures = scope.Get<IBallotMeasureRepository>();
        var elecK = NewElecK();
        var measure = Measure(elecK, 1, "Prop 1");
        var other = Measure(elecK, 2, "Prop 2");
        await measures.UpsertAsync(measure);
        await measures.UpsertAsync(other);
        await measures.UpsertBallotMeasureEndorserAsync(new BallotMeasureEndorserModel { ElecK = elecK, BallotMeasureK = 1, BallotMeasureEndorserK = 1, IsFor = true, EndorserName = "Farm Bureau" });
        await measures.UpsertBallotMeasureEndorserAsync(new BallotMeasureEndorserModel { ElecK = elecK, BallotMeasureK = 1, BallotMeasureEndorserK = 2, IsFor = false, EndorserName = "Tax League" });
        await measures.UpsertBallotMeasureEndorserAsync(new BallotMeasureEndorserModel { ElecK = elecK, BallotMeasureK = 2, BallotMeasureEndorserK = 1, IsFor = true, EndorserName = "Chamber" });
        // Endorser 2 of measure 1 is saved again with IsFor true, so it replaces the earlier false
        // row instead of adding a third endorser.
        await measures.UpsertBallotMeasureEndorserAsync(new BallotMeasureEndorserModel { ElecK = elecK, BallotMeasureK = 1, BallotMeasureEndorserK = 2, IsFor = true, EndorserName = "Tax League" });
        var note = Note(elecK, 1, "Costs $2M");
        await measures.UpsertBallotMeasureNoteAsync(note);
        await measures.UpsertBallotMeasureNoteAsync(Note(elecK, 2, "Other"));
        // The note is read back with its language rows included, so the later upsert updates the
        // stored note rather than inserting another.
        note = (await measures.GetBallotMeasureNotesForBallotMeasureAsync(measure, includeProperties: "BallotMeasureNoteLs")).Single();
        note.Note = "Costs $3M";
        await measures.UpsertBallotMeasureNoteAsync(note);

        var endorsers = (await measures.GetBallotMeasureEndorsersForBallotMeasureAsync(measure)).OrderBy(e => e.BallotMeasureEndorserK);
        Assert.Equal(new[] { ("Farm Bureau", true), ("Tax League", true) }, endorsers.Select(e => (e.EndorserName, e.IsFor)));
        // The predicate limits the endorsers of measure 2 to those in favour, leaving only
        // Chamber.
        Assert.Equal(new[] { "Chamber" }, (await measures.GetBallotMeasureEndorsersForBallotMeasureAsync(other, e => e.IsFor)).Select(e => e.EndorserName));
        Assert.Equal(new[] { "Costs $3M" }, (await measures.GetBallotMeasureNotesForBallotMeasureAsync(measure)).Select(n => n.Note));
        Assert.Equal(2, (await measures.GetAsync([m => m.ElecK == elecK], "BallotMeasureEndorserFs")).Single(m => m.BallotMeasureK == 1).Endorsers.Count);
    }

    [Fact]
    public async Task DeletesRemoveOnlyTheirRowAndPassOverMissingOnes()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var races = scope.Get<IRaceRepository>();
        var candidates = scope.Get<ICandidateRepository>();
        var measures = scope.Get<IBallotMeasureRepository>();
        var elecK = NewElecK();
        var keep = Race(elecK, 1, "Keep");
        var drop = Race(elecK, 2, "Drop");
        await races.Upsert(keep);
        await races.Upsert(drop);
        var ann = Candidate(elecK, 1, 401, "Ann", "Lee");
        StoreCandidates(ann, Candidate(elecK, 1, 402, "Ben", "Ray"));
        // Each delete runs twice, and the election delete uses key -1, which is never stored;
        // missing rows are expected to pass without an error.
        await races.Delete(drop);
        await races.Delete(drop);
        await candidates.Delete(ann);
        await candidates.Delete(ann);
        await elections.Delete(-1);
        // The measure key is set to elecK, the value later passed to GetByIDAsync, to show the
        // deleted measure is gone.
        var measure = Measure(elecK, elecK, "Prop Drop");
        await measures.UpsertAsync(measure);
        measures.Delete(measure);
        measures.Delete(measure);

        Assert.Null(await measures.GetByIDAsync(elecK));
        Assert.Equal(new[] { "Keep" }, (await races.GetAsync([r => r.ElecK == elecK])).Select(r => r.Text));
        Assert.Equal(new[] { "Ben" }, (await candidates.GetAsync((CanF c) => c.ElecK == elecK)).Select(c => c.First));
        Assert.Null(await measures.GetByIDAsync(-1));
        // Race 9 was never created, so the lookup is expected to give null.
        Assert.Null(races.GetByID(9, elecK));
    }

    [Fact]
    public async Task ScorecardTextIsParsedIntoConservativeAndLiberalGroups()
    {
        using var scope = TestHost.Provider.CreateScope();
        var candidates = scope.Get<ICandidateRepository>();
        var elecK = NewElecK();
        var orgK = Random.Shared.Next(1_000_000, 2_000_000);
        using (var vg = DbContextFactory.NewContext<VGContext>())
        {
            // The abbreviation, description and URL end in spaces, which the parsed scorecards are
            // expected to drop.
            vg.VRatingOrgTs.Add(new VRatingOrgT { VRatingOrgK = orgK, Text = "Family Council", Abbrev = "FC ", Description = "Votes on families ", VotingRecUrl = "https://fc.example.org ", City = "", StateK = "TX", Notes = "", ChangeLog = "" });
            vg.SaveChanges();
        }
        var data = Blank(new CandidateDataModel { ElecK = elecK, RaceK = 1, PrimaryPartyK = "", CanK = 501 });
        // Entries end in "\r" and their fields are split by "\n": organization key, year, score.
        // Two conservative entries refer to the stored organization, and the first score carries
        // an asterisk.
        data.VoteRatConsDet = $"{orgK}\n2029\n85*\r{orgK}\n2028\n90\r";
        // The liberal entry names orgK + 1, which is never stored, so the liberal group is
        // expected to come back empty.
        data.VoteRatLibDet = $"{orgK + 1}\n2029\n10\r";
        await candidates.UpsertAsync(data);
        await candidates.UpsertAsync(Blank(new CandidateDataModel { ElecK = elecK, RaceK = 1, PrimaryPartyK = "", CanK = 502 }));

        var scorecards = (await candidates.GetCandidateDataScorecardAsync([d => d.ElecK == elecK && d.CanK == 501])).Single();

        var conservative = scorecards.ScorecardGroups[0].Scorecards;
        Assert.Equal(new[] { ("Family Council (FC)", "2029", "85*"), ("Family Council (FC)", "2028", "90") }, conservative.Select(s => (s.Organization, s.Year, s.Score)));
        Assert.Equal(("Votes on families<br/><br/>* Some orgs give scores over 100%", "https://fc.example.org"), (conservative[0].Description, conservative[0].OrganizationUrl));
        Assert.Equal("Votes on families", conservative[1].Description);
        Assert.Empty(scorecards.ScorecardGroups[1].Scorecards); // an unknown organization is skipped
        // The second candidate's data has no scores but is still stored, making two rows for the
        // election.
        Assert.Equal(2, (await candidates.GetAsync((CanDataF d) => d.ElecK == elecK)).Count());
    }

    [Fact]
    public async Task LegacyQuestionnaireIsConvertedOnceIntoStoredQuestions()
    {
        using var scope = TestHost.Provider.CreateScope();
        var candidates = scope.Get<ICandidateRepository>();
        var elecK = NewElecK();
        await NewElection(scope.Get<IElectionRepository>(), elecK, "2030 General");
        await scope.Get<IRaceRepository>().Upsert(Race(elecK, 1, "Senate"));
        StoreCandidates(Candidate(elecK, 1, 601, "Ann", "Lee"));
        var data = Blank(new CandidateDataModel { ElecK = elecK, RaceK = 1, PrimaryPartyK = "", CanK = 601 });
        // Questions, categories, answers, notes and sources are parallel lists split on "\r". The
        // trailing "\r" leaves an empty second note and source, so only the first question gets a
        // note.
        data.SurvQues = "Lower taxes?\rBuild the wall?";
        data.SurvCat = "10\r20";
        // The answer is expected to be split at the run of "&nbsp;" into "Yes" and the annotation
        // "see record".
        data.SurvAns = "Yes&nbsp;&nbsp;&nbsp; see record\rNo";
        data.SurvNotes = "Voted for the cut\r";
        data.SurvSources = "https://src.example.org\r";
        data.InfoOtherSrc = "Seen at the rally";
        await candidates.UpsertAsync(data);
        List<System.Linq.Expressions.Expression<Func<CanDataF, bool>>> filter = [d => d.ElecK == elecK && d.CanK == 601];

        var converted = (await candidates.GetCandidateQuestionnaireAsync(filter)).Single().CandidateQuestions;
        var stored = (await candidates.GetCandidateQuestionnaireAsync(filter)).Single().CandidateQuestions.OrderBy(q => q.OriginalCategoryK).ToList();

        Assert.Equal(new[] { ("Lower taxes?", "Yes", "see record", 10), ("Build the wall?", "No", "", 20) },
            converted.Select(q => (q.EnglishQuestion, q.EnglishAnswer, q.EnglishAnnotations, q.OriginalCategoryK)));
        Assert.Equal(new[] { "Lower taxes?", "Build the wall?" }, stored.Select(q => q.EnglishQuestion));
        Assert.Equal(("Voted for the cut", "https://src.example.org"), (stored[0].QuestionNotes.Single().EnglishLanguage.Note, stored[0].QuestionNotes.Single().SourceUrl));
        Assert.Empty(stored[1].QuestionNotes);
        // Legacy notes are converted from the stored text; blank notes JSON holds no notes.
        var notes = (await candidates.GetCandidateNotesAsync(filter, DbEnums.QuesT.FromOtherSources)).Single().Notes;
        Assert.Equal("Seen at the rally", Assert.Single(notes).EnglishLanguage.Note);
    }

    [Fact]
    public void CandidateAndElectionMapToTheirRowsAndBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var mapper = scope.Get<IMapper>();
        // The candidate also sets Incumbent and a running mate, so the round trip checks fields
        // beyond the keys and names.
        var candidate = Candidate(7, 3, 11, "Ann", "Lee");
        candidate.Incumbent = true;
        candidate.RunningMateCanK = 12;
        var election = new ElectionModel { ElecK = 7, StateK = "TX", Text = "2030 General", ElecDay = new DateTime(2030, 11, 5) };
        election.SpanishLanguage.ElecAlert = "Alerta";

        var row = mapper.Map<CanF>(candidate);
        var candidateBack = mapper.Map<CandidateModel>(row);
        var electionBack = mapper.Map<ElectionModel>(mapper.Map<ElecF>(election));

        Assert.Equal((7, 3, "", 11, "R"), (row.ElecK, row.RaceK, row.PrimaryPartyK, row.CanK, row.PartyK));
        Assert.Equal(("Ann", "Lee", true, (int?)12), (candidateBack.First, candidateBack.Last, candidateBack.Incumbent, candidateBack.RunningMateCanK));
        // The election model is expected to come back with 2 language entries, and the Spanish
        // alert survives the trip through the row.
        Assert.Equal(("2030 General", "Alerta", 2), (electionBack.Text, electionBack.SpanishLanguage.ElecAlert, electionBack.Languages.Count));
    }
}
