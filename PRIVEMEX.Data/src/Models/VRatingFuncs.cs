using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Linq;

namespace PRIVEMEX.Data.Models;

public static class VRatingFuncs
{
    /// <summary>
    ///     Returns average ScoreMainPct values from an array of VRatingRTs.
    /// </summary>
    /// <param name="vRatingRTs"></param>
    /// <returns></returns>
    public static byte? Average(VRatingRT[] vRatingRTs)
    {
        return vRatingRTs is null || vRatingRTs.Length < 1
            ? (byte?) null
            : (byte) Math.Round(vRatingRTs.Select(r => (int)r.ScoreMainPct.Value).Average());
    }

    /// <summary>
    ///     Returns average ScoreMainPct values from an array of VoteRatingModels.
    /// </summary>
    /// <param name="voteRatings"></param>
    /// <returns></returns>
    public static byte? Average(VoteRatingModel[] voteRatings)
    {
        return voteRatings is null || voteRatings.Length < 1
            ? (byte?) null
            : (byte) Math.Round(voteRatings.Select(r => (int)r.ScoreMainPct.Value).Average());
    }
}
