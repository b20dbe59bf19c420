/*
 * A flat row for an endorser grid: display strings for name, weight, importance, status and IsFor,
 * plus an endorsement count and a StatusHasChanged flag.
 */
namespace PRIVEMEX.Data.Models.VG;

public class EndorserGridItem
{
    public int EndorserK { get; set; }

    public string Name { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public string WeightName { get; set; }

    public string Importance { get; set; }

    public byte EndorserStatusK { get; set; }

    public string EndorserStatusName { get; set; }

    public byte EndorsementType { get; set; }

    public string IsFor { get; set; }

    public int EndorsementCount { get; set; }

    public bool StatusHasChanged { get; set; }

}
