/*
 * Maps image numbers attached to one ExContribSummaryT row, each tagged with a state key.
 */
namespace PRIVEMEX.Data.Db.VgContribs;
public class ExContribImageT
{
    public int ExContribSummaryK { get; set; }

    public string StateK { get; set; }

    public string ImageNum { get; set; }

    public virtual ExContribSummaryT ExContribSummaryKNavigation { get; set; }
}
