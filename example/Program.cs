using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgHistory;
using PRIVEMEX.Data.Repositories.VG;
using PRIVEMEX.Data.Repositories.VgHistory;
using PRIVEMEX.Example;

using var provider = ExampleHost.Start(Path.Combine(AppContext.BaseDirectory, "databases"));
using var scope = provider.CreateScope();
var elections = scope.ServiceProvider.GetRequiredService<IElectionRepository>();
var people = scope.ServiceProvider.GetRequiredService<IPersRepository>();
var subscribers = scope.ServiceProvider.GetRequiredService<ISubscriberRepository>();

// Each language carries its texts as translations, one per translated field.
var election = new ElectionModel { StateK = "TX", ElecTypeK = "G", PublishPartyK = "R", Text = "Texas General", ShortText = "TX General", ElecDay = new DateTime(2028, 11, 7) };
foreach (var l in election.Languages)
{
    l.TranslationElecAlertData = TranslationFactory.NewTranslationDataModel(l, l.ElecAlertK);
    l.TranslationElecNoteData = TranslationFactory.NewTranslationDataModel(l, l.ElecNoteK);
    l.TranslationElecPresidentialNoteData = TranslationFactory.NewTranslationDataModel(l, l.ElecPresidentialNoteK);
}
await elections.Insert(election);

var office = new PoliticalOfficeModel { ElecK = election.ElecK, OfficeLevelK = (int)DbEnums.OfficeLevel.State, OfficeTypeK = (int)DbEnums.OfficeType.StateSenate, Text = "State Senator" };
foreach (var l in office.Languages)
    l.TranslationOfficeLevelAlertData = TranslationFactory.NewTranslationDataModel(l, l.OfficeLevelAlertK);
await elections.InsertOffice(office);

var race = new RaceModel { OfficeK = office.OfficeK, DistrictInt = 5, DistrictSuffix = "", PlaceSuffix = "", GeoAreaName = "", Text = "State Senator, District 5" };
foreach (var l in race.Languages)
    l.TranslationRaceAlertData = TranslationFactory.NewTranslationDataModel(l, l.RaceAlertK);
await elections.InsertRace(race);

await people.Insert(new PersonModel
{
    First = "Ada", Last = "Lovelace", LastFirst = "Lovelace, Ada", StateK = "TX", RaceK = race.RaceK,
    PersRecordTypeK = (int)DbEnums.PersRecordType.Candidate, CandidateTypeK = (int)DbEnums.CandidateType.Filed
});
await subscribers.UpsertAsync(new EmailListSubscriberModel { EmailAddress = "ada@example.org", FirstName = "Ada", LastName = "Lovelace", StateK = "TX" });

foreach (var e in await elections.GetElectionsForUSState("TX"))
    Console.WriteLine($"Election {e.ElecK}: {e.Text} on {e.ElecDay:yyyy-MM-dd}");
foreach (var r in await elections.GetRacesForOfficeAsync(office))
    Console.WriteLine($"Race {r.RaceK}: {r.Text}");
foreach (var c in await elections.GetCandidatesForRaceAsync(race))
    Console.WriteLine($"Candidate {c.PersK}: {c.First} {c.Last}");
foreach (var s in await subscribers.GetAsync(take: 10))
    Console.WriteLine($"Subscriber {s.EmailListSubscriberK}: {s.EmailAddress}");
