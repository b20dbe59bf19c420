/*
 * Integration tests for elections, offices, races, ballot measures and endorsers, run through the
 * election, race and ballot-measure repositories and AutoMapper. The helpers give each model a
 * translation object per language before insert, and Tag() suffixes let queries pick this run's
 * rows out of shared data. One test writes straight into the final-data context, and the
 * assertions expect an election with a row there to be treated as published.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using Xunit;

namespace PRIVEMEX.Tests;

public class ResearchTests
{
    /// <summary>
    /// Eight hex characters of a new GUID after a fixed prefix, giving each test run its own names.
    /// </summary>
    private static string Tag() => "Zr" + Guid.NewGuid().ToString("N")[..8];

    private static async Task<ElectionModel> NewElection(IElectionRepository elections, string text, string alert = "")
    {
        // Every election gets the same state, type, publishing party and day; only the texts and
        // alert differ.
        var election = new ElectionModel { StateK = "TX", ElecTypeK = "G", PublishPartyK = "R", Text = text, ShortText = text, ElecDay = new DateTime(2030, 11, 5) };
        // All three translatable fields get a translation object per language, but only the
        // English alert receives text.
        foreach (var l in election.Languages)
        {
            l.TranslationElecAlertData = TranslationFactory.NewTranslationDataModel(l, l.ElecAlertK);
            l.TranslationElecNoteData = TranslationFactory.NewTranslationDataModel(l, l.ElecNoteK);
            l.TranslationElecPresidentialNoteData = TranslationFactory.NewTranslationDataModel(l, l.ElecPresidentialNoteK);
        }
        election.EnglishLanguage.TranslationElecAlertData.Value = alert;
        await elections.Insert(election);
        return election;
    }

    private static async Task<PoliticalOfficeModel> NewOffice(IElectionRepository elections, int elecK, string text)
    {
        // The office's location-district type "-" is a lookup row its reads join to.
        using (var vg = DbContextFactory.NewContext<VGContext>())
            if (!vg.LocDistTypeNs.Any(t => t.LocDistTypeK == "-"))
            {
                // The row is added only when missing, so repeated calls keep a single row.
                vg.LocDistTypeNs.Add(new LocDistTypeN { LocDistTypeK = "-", Text = "None", MoreInfo = "" });
                vg.SaveChanges();
            }
        // No office-level alert text is given, but each language still gets its translation
        // object.
        var office = new PoliticalOfficeModel { ElecK = elecK, OfficeLevelK = (int)DbEnums.OfficeLevel.State, OfficeTypeK = (int)DbEnums.OfficeType.StateSenate, Text = text };
        foreach (var l in office.Languages)
            l.TranslationOfficeLevelAlertData = TranslationFactory.NewTranslationDataModel(l, l.OfficeLevelAlertK);
        await elections.InsertOffice(office);
        return office;
    }

    /// <summary>
    /// VotingDistrict is "TX-" plus the district number, for example "TX-2". One test blanks it to
    /// show that a race then counts as not configured properly.
    /// </summary>
    private static RaceModel Race(int officeK, int district, string text) => new()
    {
        OfficeK = officeK, DistrictInt = district, DistrictSuffix = "", PlaceSuffix = "", GeoAreaName = "", Text = text, VotingDistrict = "TX-" + district
    };

    private static async Task<RaceModel> NewRace(IElectionRepository elections, int officeK, int district, string text, IRaceRepository? races = null)
    {
        var race = Race(officeK, district, text);
        foreach (var l in race.Languages)
            l.TranslationRaceAlertData = TranslationFactory.NewTranslationDataModel(l, l.RaceAlertK);
        // The English race alert is set to the race text, which a later test reads back through
        // RaceAlertText.
        race.EnglishLanguage.TranslationRaceAlertData.Value = text;
        // With a race repository given, the race goes through its Insert; otherwise it goes
        // through the election repository's InsertRace.
        await (races is null ? elections.InsertRace(race) : races.Insert(race));
        return race;
    }

    private static BallotMeasureModel Measure(int officeK, string text, string whatItMeans)
    {
        var measure = new BallotMeasureModel { OfficeK = officeK, StatusCode = "A", Text = text };
        foreach (var l in measure.Languages)
        {
            // The ! on each key assumes every language row already carries all seven translation
            // keys. Only the English what-it-means text is filled in.
            l.TranslationAlertData = TranslationFactory.NewTranslationDataModel(l, l.AlertK!.Value);
            l.TranslationBallotLanguageData = TranslationFactory.NewTranslationDataModel(l, l.BallotLanguageK!.Value);
            l.TranslationWhatItMeansData = TranslationFactory.NewTranslationDataModel(l, l.WhatItMeansK!.Value);
            l.TranslationWhatItMeansAcceptData = TranslationFactory.NewTranslationDataModel(l, l.WhatItMeansAcceptK!.Value);
            l.TranslationWhatItMeansRejectData = TranslationFactory.NewTranslationDataModel(l, l.WhatItMeansRejectK!.Value);
            l.TranslationTermForAcceptData = TranslationFactory.NewTranslationDataModel(l, l.TermForAcceptK!.Value);
            l.TranslationTermForRejectData = TranslationFactory.NewTranslationDataModel(l, l.TermForRejectK!.Value);
        }
        measure.EnglishLanguage.TranslationWhatItMeansData!.Value = whatItMeans;
        return measure;
    }

    /// <summary>
    /// These include paths load the measure's language translations, which EnglishWhatItMeans needs
    /// when a measure is read back.
    /// </summary>
    private const string MeasureTranslations = "BallotMeasureLs.TranslationDataT,BallotMeasureLs.TranslationDataT4,BallotMeasureLs.TranslationDataTNavigation";

    [Fact]
    public async Task ElectionOfficeRacesAndBallotMeasuresAreStoredAndReadBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var races = scope.Get<IRaceRepository>();
        var measures = scope.Get<IBallotMeasureRepository>();
        var tag = Tag();

        var election = await NewElection(elections, "2030 General " + tag, "Polls open at 7");
        var office = await NewOffice(elections, election.ElecK, "State Senator " + tag);
        // District 2 is inserted before district 1, so the ordered results below show that races
        // are sorted by district, not by insertion.
        await NewRace(elections, office.OfficeK, 2, "District 2");
        await NewRace(elections, office.OfficeK, 1, "District 1");
        var measure = Measure(office.OfficeK, "Prop 1 " + tag, "Raises the tax");
        await measures.InsertAsync(measure);
        await measures.InsertAsync(Measure(office.OfficeK, "Prop 2 " + tag, "Lowers the tax"));

        var stored = elections.GetByID(election.ElecK);
        Assert.Equal(("2030 General " + tag, "Polls open at 7"), (stored.Text, stored.EnglishLanguage.TranslationElecAlertData.Value));
        // Contains is used rather than Equal because other Texas elections may already be stored.
        Assert.Contains(await elections.GetElectionsForUSState("TX"), e => e.ElecK == election.ElecK);
        Assert.Equal(new[] { "State Senator " + tag }, (await elections.GetOfficesForElectionAsync(election)).Select(o => o.Text));
        Assert.Equal(new[] { "District 1", "District 2" }, (await elections.GetRacesForOfficeAsync(office)).Select(r => r.Text));
        Assert.Equal(new[] { "District 1", "District 2" }, (await races.GetRacesByElection(election.ElecK)).Select(r => r.Text));
        var read = await measures.GetByIDAsync(measure.BallotMeasureK, MeasureTranslations);
        Assert.Equal(("Prop 1 " + tag, "Raises the tax"), (read.Text, read.EnglishWhatItMeans));
        Assert.Equal(2, (await measures.GetAsync(m => m.OfficeK == office.OfficeK)).Count());
    }

    [Fact]
    public async Task UpdatesRewriteTheRowsAndKeepTheirTranslations()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var measures = scope.Get<IBallotMeasureRepository>();
        var tag = Tag();
        var election = await NewElection(elections, "2030 Primary " + tag, "old alert");
        var office = await NewOffice(elections, election.ElecK, "Judge " + tag);
        var race = await NewRace(elections, office.OfficeK, 4, "Old race");
        var measure = Measure(office.OfficeK, "Old prop", "old meaning");
        await measures.InsertAsync(measure);
        // The key of the English alert translation is kept to check that the update rewrites that
        // row's value in place.
        var alertK = election.EnglishLanguage.TranslationElecAlertData.TranslationDataK;

        election.Text = "2030 Runoff " + tag;
        election.EnglishLanguage.TranslationElecAlertData.Value = "new alert";
        await elections.Update(election);
        race.Text = "New race";
        await elections.UpdateRace(race);
        measure.Text = "New prop";
        measure.EnglishLanguage.TranslationWhatItMeansData!.Value = "new meaning";
        await measures.UpdateAsync(measure);

        var stored = elections.GetByID(election.ElecK);
        Assert.Equal(("2030 Runoff " + tag, "new alert", alertK), (stored.Text, stored.EnglishLanguage.TranslationElecAlertData.Value, stored.EnglishLanguage.TranslationElecAlertData.TranslationDataK));
        // There are still two language rows after the update, so values were replaced rather than
        // rows added.
        Assert.Equal(2, stored.Languages.Count);
        Assert.Equal(new[] { "New race" }, (await elections.GetRacesForOfficeAsync(office)).Select(r => r.Text));
        var read = await measures.GetByIDAsync(measure.BallotMeasureK, MeasureTranslations);
        // The measure update behaves the same way: new text, new meaning and still two language
        // rows.
        Assert.Equal(("New prop", "new meaning", 2), (read.Text, read.EnglishWhatItMeans, read.Languages.Count));
    }

    [Fact]
    public async Task RaceQueriesFollowTheirFilters()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var races = scope.Get<IRaceRepository>();
        var people = scope.Get<IPersRepository>();
        var tag = Tag();
        var election = await NewElection(elections, "2030 Local " + tag);
        var office = await NewOffice(elections, election.ElecK, "Mayor " + tag);
        var first = await NewRace(elections, office.OfficeK, 1, "Seat 1", races);
        var second = await NewRace(elections, office.OfficeK, 2, "Seat 2", races);
        // Ordering by RaceK follows insertion order, and each alert text equals its race text
        // because NewRace set it that way.
        Assert.Equal(new[] { "Seat 1", "Seat 2" }, (await races.GetAsync([r => r.OfficeK == office.OfficeK], "RaceLs.TranslationDataT")).OrderBy(r => r.RaceK).Select(r => r.RaceAlertText("en-US")));
        // A random panel key keeps GetRacesByPanel to this one race.
        var panelK = Random.Shared.Next(1_000_000, 2_000_000);
        second.PanelK = panelK;
        await races.Update(second);
        // Ann and Ben, a running mate, are in seat 1 and Cal is in seat 2; all are active.
        foreach (var (first_, race, mate) in new[] { ("Ann", first.RaceK, false), ("Ben", first.RaceK, true), ("Cal", second.RaceK, false) })
            await people.Insert(new PersonModel { First = first_, Last = tag, LastFirst = $"{tag}, {first_}", StateK = "TX", RaceK = race, IsRunningMate = mate, PersActiveTypeK = (int)DbEnums.PersActiveType.Active });

        var counted = await races.GetRacesByElection(election.ElecK, includeCandidateCount: true);
        // The counts include running mates, so seat 1 counts Ben and has 2.
        Assert.Equal(new[] { ("Seat 1", 2), ("Seat 2", 1) }, counted.Select(r => (r.Text, r.CandidateCount)));
        Assert.Equal(new[] { "Seat 2" }, (await races.GetRacesByPanel(panelK)).Select(r => r.Text));
        // Panel key 0 matches no race.
        Assert.Empty(await races.GetRacesByPanel(0));
        // Both filters apply together, leaving only the office's race that has no panel.
        Assert.Equal(new[] { "Seat 1" }, (await races.GetAsync([r => r.OfficeK == office.OfficeK, r => r.PanelK == null])).Select(r => r.Text));
        // Running mates are left out of a race's candidates.
        Assert.Equal(new[] { "Ann" }, (await elections.GetCandidatesForRaceAsync(first)).Select(p => p.First));
        // The office query lists every candidate, running mate included.
        Assert.Equal(new[] { "Ann", "Ben", "Cal" }, (await elections.GetCandidatesForOfficeAsync(office)).Select(p => p.First));
        Assert.Equal(office.OfficeK, races.GetByID(first.RaceK, includeOffice: true).Office.OfficeK);
        // The query can return a race more than once, so the pairs are made distinct and sorted by
        // text before comparing.
        Assert.Equal(new[] { ("Seat 1", 2), ("Seat 2", 1) },
            (await elections.GetContestedRacesForOfficeAsync(election, office)).Select(r => (r.Race.Text, r.CandidateCount)).Distinct().OrderBy(r => r.Text));
        // The election has one office, with two races and one panel among them.
        var panels = Assert.Single(await elections.GetOfficesAndPanelsAsync(election));
        Assert.Equal((2, 1), (panels.RaceCount, panels.PanelCount));

        // Unassigning clears the panel keys of the office's races, so the panel query comes back
        // empty.
        await elections.UnassignRacesForOffice(office);
        Assert.Empty(await races.GetRacesByPanel(panelK));
    }

    [Fact]
    public async Task RacesAreConfiguredProperlyOnlyWhenEveryVotingDistrictIsSet()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var election = await NewElection(elections, "2030 Special " + Tag());
        var office = await NewOffice(elections, election.ElecK, "Sheriff");
        // The "Set" race keeps "TX-1" from Race; the second race is blanked below.
        await NewRace(elections, office.OfficeK, 1, "Set");
        var blank = await NewRace(elections, office.OfficeK, 2, "Blank");
        blank.VotingDistrict = "";
        await elections.UpdateRace(blank);

        // One blank voting district is enough for false; filling it in makes the check true.
        Assert.False(elections.AreRacesConfiguredProperly(election.ElecK));

        blank.VotingDistrict = "TX-2";
        await elections.UpdateRace(blank);

        Assert.True(elections.AreRacesConfiguredProperly(election.ElecK));
    }

    [Fact]
    public async Task BallotMeasureEndorsersAreUpsertedByPairAndDeleted()
    {
        using var scope = TestHost.Provider.CreateScope();
        var measures = scope.Get<IBallotMeasureRepository>();
        // The office key is random, because the measure only serves as a parent for endorsers.
        var measure = Measure(Random.Shared.Next(1_000_000, 2_000_000), "Prop " + Tag(), "");
        await measures.InsertAsync(measure);

        // Endorsers are keyed by the measure-endorser pair, so these two distinct pairs give two
        // rows.
        await measures.UpsertBallotMeasureEndorserAsync(new BallotMeasureEndorserModel { BallotMeasureK = measure.BallotMeasureK, EndorserK = 11, IsFor = true });
        await measures.UpsertBallotMeasureEndorserAsync(new BallotMeasureEndorserModel { BallotMeasureK = measure.BallotMeasureK, EndorserK = 12, IsFor = true });
        var stored = (await measures.GetBallotMeasureEndorsersForBallotMeasureAsync(measure, e => e.EndorserK == 11)).Single();
        stored.IsFor = false;
        // Upserting the read-back endorser changes IsFor on its existing row instead of adding a
        // row.
        await measures.UpsertBallotMeasureEndorserAsync(stored);

        var endorsers = (await measures.GetBallotMeasureEndorsersForBallotMeasureAsync(measure)).OrderBy(e => e.EndorserK).ToList();
        Assert.Equal(new[] { (11, false), (12, true) }, endorsers.Select(e => (e.EndorserK, e.IsFor)));
        Assert.Equal(new[] { 12 }, (await measures.GetBallotMeasureEndorsersForBallotMeasureAsync(measure, e => e.IsFor)).Select(e => e.EndorserK));
        // A new model with an existing pair also updates that row, which clears the last IsFor.
        await measures.UpsertBallotMeasureEndorserAsync(new BallotMeasureEndorserModel { BallotMeasureK = measure.BallotMeasureK, EndorserK = 12, IsFor = false });
        Assert.Empty(await measures.GetBallotMeasureEndorsersForBallotMeasureAsync(measure, e => e.IsFor));

        await measures.DeleteBallotMeasureEndorserAsync(endorsers[0]);
        await measures.DeleteBallotMeasureEndorserAsync(endorsers[0]); // already gone: nothing happens

        // This overload takes the measure key instead of the model.
        Assert.Equal(new[] { 12 }, (await measures.GetBallotMeasureEndorsersForBallotMeasureAsync(measure.BallotMeasureK)).Select(e => e.EndorserK));
    }

    [Fact]
    public async Task PublishedElectionsAreToldApartFromResearchOnes()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var tag = Tag();
        var research = await NewElection(elections, "2030 General " + tag);
        var published = await NewElection(elections, "2030 Primary " + tag);
        using (var vg = DbContextFactory.NewContext<VGContext>())
        using (var final = DbContextFactory.NewContext<VgFinalContext>())
        {
            // The publish run is saved first, so its generated key exists for the final-data row
            // that refers to it.
            var run = new LogPubRunT { StartTime = DateTime.Now, LogType = "P" };
            vg.LogPubRunTs.Add(run);
            vg.SaveChanges();
            final.ElecFs.Add(new PRIVEMEX.Data.Db.VgFinal.ElecF { ElecK = published.ElecK, StateK = "TX", Text = published.Text, PartyK = "-", LogRunPubK = run.LogPubRunK });
            final.SaveChanges();
        }

        // Only the election without a final-data row is returned by the record-link query.
        var links = await elections.GetElectionRecordLinkAsync([e => e.Text.EndsWith(tag)]);

        Assert.Equal(new[] { research.ElecK }, links.Select(l => l.ElecK));
        Assert.True(await elections.IsElecPreviewInProgress(published.ElecK));
        Assert.False(await elections.IsElecPreviewInProgress(research.ElecK));
    }

    [Fact]
    public async Task MissingRowsAndEmptyArgumentsGiveNothing()
    {
        using var scope = TestHost.Provider.CreateScope();
        var elections = scope.Get<IElectionRepository>();
        var races = scope.Get<IRaceRepository>();
        var measures = scope.Get<IBallotMeasureRepository>();

        // A key of -77 matches no row, so each lookup gives null; empty or null arguments give
        // empty results instead of throwing.
        Assert.Null(elections.GetByID(-77));
        Assert.Null(races.GetByID(-77));
        Assert.Null(await measures.GetByIDAsync(-77));
        Assert.Empty(await elections.GetElectionsForUSState(""));
        Assert.Empty(await elections.GetOfficesForElectionAsync((int?)null));
        Assert.Empty(await elections.GetRacesForOfficeAsync(null));
        Assert.Empty(await elections.GetCandidatesForRaceAsync(null));
    }

    [Fact]
    public void ElectionAndRaceMapToTheirRecordsAndBack()
    {
        using var scope = TestHost.Provider.CreateScope();
        var mapper = scope.Get<IMapper>();
        var election = new ElectionModel { ElecK = 5, StateK = "TX", ElecTypeK = "G", PublishPartyK = "R", Text = "2030 General", ShortText = "General", ElecDay = new DateTime(2030, 11, 5) };
        foreach (var l in election.Languages)
            l.TranslationElecNoteData = TranslationFactory.NewTranslationDataModel(l, l.ElecNoteK);
        // Only the Spanish note gets text, to show that the round trip keeps non-English
        // translations.
        election.SpanishLanguage.TranslationElecNoteData.Value = "nota";
        var race = Race(9, 12, "District 12B");
        // The suffixes and place make this race district 12B, place 3A.
        race.DistrictSuffix = "B";
        race.PlaceInt = 3;
        race.PlaceSuffix = "A";

        var electionBack = mapper.Map<ElectionModel>(mapper.Map<ElecT>(election));
        var raceRecord = mapper.Map<RaceT>(race);
        var raceBack = mapper.Map<RaceModel>(raceRecord);

        Assert.Equal((5, "TX", "2030 General", "nota"), (electionBack.ElecK, electionBack.StateK, electionBack.Text, electionBack.SpanishLanguage.TranslationElecNoteData.Value));
        // On the record, the district is the number alone with its suffix in a separate column,
        // and the place is stored as a byte.
        Assert.Equal((12, "B", (byte)3, "A"), (raceRecord.District, raceRecord.DistrictSuffix, raceRecord.Place, raceRecord.PlaceSuffix));
        // Mapped back, District and Place join number and suffix ("12B", "3A"), and VotingDistrict
        // keeps "TX-12" from Race.
        Assert.Equal((12, "B", "12B", (byte)3, "A", "3A", "TX-12"), (raceBack.DistrictInt, raceBack.DistrictSuffix, raceBack.District, raceBack.PlaceInt, raceBack.PlaceSuffix, raceBack.Place, raceBack.VotingDistrict));
    }
}
