/*
 * Holds the filter values for an endorser search.
 */
namespace PRIVEMEX.Data.Models.VG;

public class EndorserSearchCriteria
{
    public string SearchName { get; set; }

    public string StateK { get; set; }

    public int ElecK { get; set; }

    public bool ShowInactive { get; set; }

    public string EndorsementStatus { get; set; } = "";

    public bool ShowBallotMeasureEndorsementsOnly { get; set; }

    /// <summary>
    /// SearchName and StateK become empty strings, not null; EndorsementStatus and
    /// ShowBallotMeasureEndorsementsOnly keep their values.
    /// </summary>
    public void ClearValues()
    {
        this.SearchName = "";
        this.StateK = "";
        this.ElecK = 0;
        this.ShowInactive = false;
    }
}
