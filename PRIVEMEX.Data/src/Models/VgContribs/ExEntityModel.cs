/*
 * Plain data record for one Ex entity: identifiers, name parts, party, postal address, nullable
 * int references such as HaPersonK, ExCandidateK, RelWithK and DonK, FEC committee and interest
 * fields, and Verified. ExEntityGridItem copies only part of it. ExEntityTypeK, HaPersonK,
 * ExCandidateK, RelWithK, ConnectedOrgName, ExLinkedIDs, ExPhone and AllText are left out there.
 */
#nullable disable
namespace PRIVEMEX.Data.Models.VgContribs
{
    public class ExEntityModel
    {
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

        public string AllText { get; set; }        
    }
}
