/*
 * Holds one donor record with its keys, texts, URL, change, verification and refresh dates, change
 * log, state and deceased flag. DonorType, DonorWeight and USState are navigation objects that sit
 * beside the matching DonTypeK, DonWeightK and StateK values.
 */
using System;

namespace PRIVEMEX.Data.Models.VG {
    public class DonorModel {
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
        public string StateK { get; set; }
        public bool Deceased { get; set; }

        public DonorTypeModel DonorType { get; set; }
        public DonorWeightModel DonorWeight { get; set; }
        public USStateModel USState { get; set; }
    }
}
