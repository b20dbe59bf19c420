/*
 * Pairs a political office with its race and panel counts.
 */
namespace PRIVEMEX.Data.Models.VG;

public class PanelAssignedOfficeModel
{
    public PoliticalOfficeModel Office { get; set; }

    public int RaceCount { get; set; }

    public int PanelCount { get; set; }
}
