/*
 * Carries one external-entity row returned by a donor match search. The row holds the external
 * identifiers and entity type, name parts, party, address and phone, employer and occupation,
 * committee and interest-group details, and linked identifiers. It also holds optional links to a
 * person, a candidate, a relationship and a donor, a verified flag, a display name and a deceased
 * flag.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class DonFindEntityMatchesResult {
        public int ExEntityK { get; set; }
        public string StateK { get; set; }
        public string ExIdentifierK { get; set; }
        public string ExEntityTypeK { get; set; }
        public int? HaPersonK { get; set; }
        public string ExName { get; set; }
        public string ExFirstName { get; set; }
        public string ExLastName { get; set; }
        public string ExParty { get; set; }
        public string ExAddress { get; set; }
        public string ExAddress2 { get; set; }
        public string ExCity { get; set; }
        public string ExState { get; set; }
        public string ExZip { get; set; }
        public int? ExCandidateK { get; set; }
        public int? RelWithK { get; set; }
        public string Employer { get; set; }
        public string Occupation { get; set; }
        public string FECCommitteeType { get; set; }
        public string FECInterestGroup { get; set; }
        public string ConnectedOrgName { get; set; }
        public string ExLinkedIDs { get; set; }
        public bool Verified { get; set; }
        public int? DonK { get; set; }
        public string ExPhone { get; set; }
        public string DisplayName { get; set; }
        public bool Deceased { get; set; }
    }
}
