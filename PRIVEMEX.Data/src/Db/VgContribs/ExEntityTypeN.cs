/*
 * Maps entity type lookup rows, each with a text label and a candidate flag.
 */
namespace PRIVEMEX.Data.Db.VgContribs;
public class ExEntityTypeN
{
    public string TypeK { get; set; }

    public bool IsCandidate { get; set; }

    public string Text { get; set; }
}
