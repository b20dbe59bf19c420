/*
 * Maps an entity row holding name, address, party, employer and committee details for one state.
 * It can point to another ExEntityT through ExCandidateK, whose reverse side is
 * InverseExCandidateKNavigation. It appears in ExContribSummaryT rows either as the candidate or
 * as the other party, and each role has its own collection. FECCommitteeType and FECInterestGroup
 * link to their lookup rows.
 */
namespace PRIVEMEX.Data.Db.VgContribs;
public class ExEntityT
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

    /// <summary>
    /// Nullable, so an entity need not point to another one. When it is set, this row appears in
    /// the target's InverseExCandidateKNavigation.
    /// </summary>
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

    /// <summary>
    /// These collections start empty, so new instances never hold null here.
    /// </summary>
    public virtual ICollection<CandMatchRejectedT> CandMatchRejectedTs { get; set; } = new HashSet<CandMatchRejectedT>();

    public virtual ExEntityT ExCandidateKNavigation { get; set; }

    public virtual ICollection<ExContribSummaryT> ExContribSummaryTExCandidateKNavigations { get; set; } = new HashSet<ExContribSummaryT>();

    public virtual ICollection<ExContribSummaryT> ExContribSummaryTExOtherKNavigations { get; set; } = new HashSet<ExContribSummaryT>();

    public virtual FECCommitteeTypeN FECCommitteeTypeNavigation { get; set; }

    public virtual FECInterestGroupN FECInterestGroupNavigation { get; set; }

    public virtual ICollection<ExEntityT> InverseExCandidateKNavigation { get; set; } = new HashSet<ExEntityT>();
}
