using System;

namespace PRIVEMEX.Data.Models.VG {
    /// <summary>
    /// Carries one donor row together with a count of matches, the donor type name, the candidate's
    /// full name, a deceased flag and an optional last refresh date, next to the usual donor keys,
    /// texts, URL, dates and change log.
    /// </summary>
    public class DonWithMatchCount {
        public int DonK { get; set; }
        public byte DonTypeK { get; set; }
        public int? PersK { get; set; }
        public int DonWeightK { get; set; }
        public string Text { get; set; }
        public string Abbreviation { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public string Url { get; set; }
        public DateTime LastChanged { get; set; }
        public DateTime LastVerified { get; set; }
        public DateTime? LastRefreshed { get; set; }
        public string ChangeLog { get; set; }
        public int MatchCount { get; set; }
        public string StateK { get; set; }
        public bool Deceased { get; set; }
        public string DonTypeName { get; set; }
        public string CandidateFullName { get; set; }
    }
}
