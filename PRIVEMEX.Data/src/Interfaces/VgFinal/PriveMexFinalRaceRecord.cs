/*
 * Defines the contract for a race within an election, linked by ElecK and described by office,
 * district and place fields, with a list of per-language models and culture-keyed alert lookups.
 */
namespace PRIVEMEX.Data.Interfaces.VgFinal
{
    using System.Collections.Generic;

    using PRIVEMEX.Data.Models.VgFinal;

    public interface PriveMexFinalRaceRecord
    {
        int ElecK { get; set; }
        int RaceK { get; set; }
        string? PrimaryPartyK { get; set; }
        int OfficeLevelK { get; set; }
        byte OfficeSeqK { get; set; }
        int OfficeTypeK { get; set; }
        int District { get; set; }
        string DistrictSuffix { get; set; }
        byte Place { get; set; }
        byte NumInRace { get; set; }
        string Text { get; set; }
        string? LocMatchCode { get; set; }
        string? LocDistTypeK { get; set; }
        bool DisplayJudicialRating { get; set; }
        string? VotingDistrict { get; set; }
        string? RaceAlert { get; set; }
        string? OfficeLevelAlert { get; set; }
        bool IsReadyToPublish { get; set; }
        List<RaceLanguageModel> Languages { get; set; }
        RaceLanguageModel? EnglishLanguage { get; }
        RaceLanguageModel? SpanishLanguage { get; }

        /// <summary>
        /// Both lookups return nullable strings, unlike the election record's text methods, so
        /// callers must handle a missing alert.
        /// </summary>
        string? OfficeLevelAlertText(string cultureInfoK);
        string? RaceAlertText(string cultureInfoK);
    }
}
