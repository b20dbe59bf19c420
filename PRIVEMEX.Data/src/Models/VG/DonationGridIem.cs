/*
 * Carries one donation row for a grid: the summary key, FEC image number and amount, candidate and
 * donor identifiers, and preformatted texts for names, addresses, occupation, employer, source and
 * election cycle.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class DonationGridIem {
        public int ContribSummaryK { get; set; }

        public string FECImageNumber { get; set; }
        public decimal Amount { get; set; }
        public string CandidateID { get; set; }
        public string CandidateNameAndAddress { get; set; }
        public string FECType { get; set; }
        public string LinkedIDs { get; set; }
        public string DonorID { get; set; }
        public string DonorNameAndAddress { get; set; }
        public string DonorOccupationAndEmployer { get; set; }
        public string SourceAndElecCycle { get; set; }
    }
}
