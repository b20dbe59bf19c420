/*
 * A flat, display-ready row for an endorsing organization: every descriptive field is text, with a
 * long Row value and current and total endorsement counts.
 */
namespace PRIVEMEX.Data.Models.VG;

public class EndorsingOrganizationModel
{
    public long Row { get; set; }

    public string Type { get; set; }

    public string Importance { get; set; }

    public string Name { get; set; }

    public string States { get; set; }

    public string Partner { get; set; }

    public string URL { get; set; }

    public string FacebookURL { get; set; }

    public string Status { get; set; }

    public string Description { get; set; }

    public string ContactInfo { get; set; }

    public string Notes { get; set; }

    public int NumberEndorsedCurrent { get; set; }

    public int NumberEndorsedTotal { get; set; }
}
