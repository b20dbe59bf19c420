/*
 * Pairs a VRatingOrgT row with an optional score percentage.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.Models.VG;

public class ScoringOrg
{
	public VRatingOrgT VRatingOrgT { get; set; } = null!;
	public double? ScorePercent { get; set; }
}
