/*
 * Carries one row of contribution data for verification. It pairs a summary key, filing number,
 * cycle and type with the candidate's and the donor's name and address fields, plus the donor's
 * employer and occupation. It has no validation attributes, so every string may be null and Amount
 * is a decimal with no range rule.
 */
namespace PRIVEMEX.Data.Models.VG
{
    public class VerifyContribsResult
    {
        public int ContribSummaryK { get; set; }
        public string source { get; set; }
        public string FECImageNumber { get; set; }
        public string ElecCycle { get; set; }
        public decimal Amount { get; set; }
        public string CandidateID { get; set; }
        public string CandName { get; set; }
        public string CandAdd { get; set; }
        public string CandCity { get; set; }
        public string CandState { get; set; }
        public string Candzip { get; set; }
        public string FECType { get; set; }
        public string LinkedIDs { get; set; }
        public string DonorID { get; set; }
        public string DonorName { get; set; }
        public string DonorAdd { get; set; }
        public string DonorCity { get; set; }
        public string DonorState { get; set; }
        public string DonorZip { get; set; }
        public string DonorEmployer { get; set; }
        public string DonorOccupation { get; set; }
    }
}
