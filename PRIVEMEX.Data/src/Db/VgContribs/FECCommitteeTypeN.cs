/*
 * Maps committee type lookup rows, each with a text label and the ExEntityT rows that use it.
 */
namespace PRIVEMEX.Data.Db.VgContribs;
public class FECCommitteeTypeN
{
    public string CommitteeTypeK { get; set; }

    public string Text { get; set; }

    public virtual ICollection<ExEntityT> ExEntityTs { get; set; } = new HashSet<ExEntityT>();
}
