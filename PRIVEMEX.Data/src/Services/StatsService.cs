/*
 * Returns recent visit counts grouped into time intervals by running a stored procedure on a new
 * database context.
 */
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Models.VgHistory;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Services
{
	public class StatsService : IStatsService
	{
		public async Task<List<StatVisitDateCountModel>> GetRecentVisitsByInterval(int maxPeriods, int intervalSeconds)
		{
			using var db = DbContextFactory.NewContext<VGContext>(commandTimeout: 300);
			// The interpolated FormattableString lets FromSqlInterpolated send both numbers as
			// parameters; rows come back untracked.
			FormattableString sql = $"EXEC [GetStatsRecentVisits] {maxPeriods}, {intervalSeconds}";

			return await db.StatVisitDateCount.FromSqlInterpolated(sql).AsNoTracking().ToListAsync();
		}
	}
}
