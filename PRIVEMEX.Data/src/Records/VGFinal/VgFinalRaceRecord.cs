/*
 * Holds one race in an election with its office, district and alert fields, plus per-language
 * text. The alert methods choose the Spanish or English language entry by culture key, and fall
 * back to the record's own alert text only for non-Spanish cultures.
 */
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgFinal;
using System.Text.Json.Serialization;
using PRIVEMEX.Data.Interfaces.VgFinal;
using RaceLanguageModel = PRIVEMEX.Data.Models.VgFinal.RaceLanguageModel;

namespace PRIVEMEX.Data.Records.VGFinal;

public record VgFinalRaceRecord : PriveMexFinalRaceRecord
{
    public int ElecK { get; set; }
    public int RaceK { get; set; }
    public string PrimaryPartyK { get; set; }
    public int OfficeLevelK { get; set; }
    public byte OfficeSeqK { get; set; }
    public int OfficeTypeK { get; set; }
    public int District { get; set; }
    public string DistrictSuffix { get; set; }
    public byte Place { get; set; }
    public byte NumInRace { get; set; }
    public string Text { get; set; }
    public string LocMatchCode { get; set; }
    public string LocDistTypeK { get; set; }
    public bool DisplayJudicialRating { get; set; }
    public string VotingDistrict { get; set; }
    public string RaceAlert { get; set; }
    public string OfficeLevelAlert { get; set; }
    public bool IsReadyToPublish { get; set; }
    public bool ShowRunningMates { get; set; }
    public PoliticalOfficeLevelModel OfficeLevel { get; set; }
    [JsonIgnore]
    public List<RaceLanguageModel> Languages { get; set; } = Models.TranslationFactory.NewLanguages<RaceLanguageModel>();
    [JsonIgnore]
    public RaceLanguageModel EnglishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? Models.TranslationFactory.NewLanguageModel<RaceLanguageModel>("en-US");
    [JsonIgnore]
    public RaceLanguageModel SpanishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? Models.TranslationFactory.NewLanguageModel<RaceLanguageModel>("es-US");

    public string RaceAlertText(string cultureInfoK)
    {
        // Any culture other than es-US takes the English path, so "fr-FR" gets the English alert
        // or else RaceAlert. The Spanish path falls back to an empty string, not the untranslated
        // text. cultureInfoK must not be null.
        return cultureInfoK.ToLower() == "es-US".ToLower()
            ? (SpanishLanguage?.RaceAlert ?? "")
            : (EnglishLanguage?.RaceAlert ?? RaceAlert);
    }

    public string OfficeLevelAlertText(string cultureInfoK)
    {
        // Same choice as RaceAlertText, applied to OfficeLevelAlert.
        return cultureInfoK.ToLower() == "es-US".ToLower()
            ? (SpanishLanguage?.OfficeLevelAlert ?? "")
            : (EnglishLanguage?.OfficeLevelAlert ?? OfficeLevelAlert);
    }
}
