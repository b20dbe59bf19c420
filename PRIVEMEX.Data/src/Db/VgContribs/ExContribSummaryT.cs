/*
 * Maps a summary row that links two ExEntityT rows, a candidate side and an other side, for one
 * state and election cycle, with a maximum amount and attached images.
 */
namespace PRIVEMEX.Data.Db.VgContribs;
public class ExContribSummaryT
{
    public int ContribSummaryK { get; set; }

    public string StateK { get; set; }

    public string ElectionCycle { get; set; }

    public int ExCandidateK { get; set; }

    public int ExOtherK { get; set; }

    public byte ActionK { get; set; }

    public decimal MaxAmount { get; set; }

    /// <summary>
    /// Nullable, so Direct can be true, false or unset.
    /// </summary>
    public bool? Direct { get; set; }

    public virtual ExEntityT ExCandidateKNavigation { get; set; }

    public virtual ExEntityT ExOtherKNavigation { get; set; }

    public virtual DatabaseNT StateKNavigation { get; set; }

    public virtual ICollection<ExContribImageT> ExContribImageTs { get; set; } = new HashSet<ExContribImageT>();
}
