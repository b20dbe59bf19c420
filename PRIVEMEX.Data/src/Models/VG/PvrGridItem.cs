/*
 * One rating organization's row in a grid: name, abbreviation, description, weight key, scorecard
 * and the score as a byte and as a decimal.
 */
namespace PRIVEMEX.Data.Models.VG;

public class PvrGridItem
{
    public int VRatingOrgK { get; set; }
    public string? OrgName { get; set; }
    public byte? ScorePercentage { get; set; }
    public decimal? ScorePercentageDecimal { get; set; }
    public string? OrgDescription { get; set; }
    public string OrgAbbrev { get; set; }
    public int OrgWeightK { get; set; }
    public string Scorecard { get; set; }
}
