/*
 * Defines the contract for an election record: keys, dates, type flags, its US state and a list of
 * per-language models, with methods that return alert and note text for a culture key. Only
 * signatures are given, so behavior lives in implementers.
 */
namespace PRIVEMEX.Data.Interfaces.VgFinal
{
    using System;
    using System.Collections.Generic;

    using PRIVEMEX.Data.Models.VG;
    using PRIVEMEX.Data.Models.VgFinal;
    using ElectionLanguageModel = PRIVEMEX.Data.Models.VgFinal.ElectionLanguageModel;

    public interface PriveMexFinalElectionRecord
    {
        int ElecK { get; set; }
        string StateK { get; set; }
        DateTime ElecDay { get; set; }
        int ElectionYear { get; }
        string Text { get; set; }
        string ShortName { get; }
        bool ShowPres { get; set; }
        DateTime? PubDate { get; set; }
        DateTime? DisplayUntilDate { get; set; }
        bool IsPrimary { get; set; }
        bool IsRunoff { get; set; }
        bool IsSpecial { get; set; }
        /// <summary>
        /// Unlike the other type flags, this one is nullable, so a record can leave it unset.
        /// </summary>
        bool? IsWithinParty { get; set; }
        string? PartyK { get; set; }
        int? ElecPublishTypeK { get; set; }
        bool PreviewInProgress { get; set; }
        string? ElecAlert { get; set; }
        string? ElecNote { get; set; }
        string? ElecPresidentialNote { get; set; }
        USStateModel USState { get; set; }
        List<ElectionLanguageModel> Languages { get; set; }
        ElectionLanguageModel? EnglishLanguage { get; }
        ElectionLanguageModel? SpanishLanguage { get; }

        string ElecAlertText(string cultureInfoK);
        string ElecNoteText(string cultureInfoK);
        string ElecPresidentialNoteText(string cultureInfoK);
    }
}
