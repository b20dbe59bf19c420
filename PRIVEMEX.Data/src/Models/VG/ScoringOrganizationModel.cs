/*
 * Pairs a vote rating organization with an optional average percentage.
 */
namespace PRIVEMEX.Data.Models.VG;

public class ScoringOrganizationModel
{
	public VoteRatingOrganizationModel VoteRatingOrganization { get; set; } = null!;
	public double? AverageMainPct { get; set; }
}
