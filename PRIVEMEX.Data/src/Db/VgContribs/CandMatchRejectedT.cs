/*
 * Maps rows pairing a PersonK with an ExEntityT and a byte Year.
 */
namespace PRIVEMEX.Data.Db.VgContribs;
public class CandMatchRejectedT
{
    public int PersonK { get; set; }

    public int ExEntityK { get; set; }

    public byte Year { get; set; }

    public virtual ExEntityT ExEntityKNavigation { get; set; }
}
