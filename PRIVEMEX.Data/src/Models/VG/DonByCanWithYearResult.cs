/*
 * Carries one donor row returned by a query by candidate: donor keys, type and weight, descriptive
 * texts and URL, change and verification dates, the change log, the state, and the highest
 * election cycle as a string.
 */
using System;

namespace PRIVEMEX.Data.Models.VG {
    public class DonByCanWithYearResult {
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
        public string ChangeLog { get; set; }
        public string StateK { get; set; }
        public string MaxElectionCycle { get; set; }
    }
}
