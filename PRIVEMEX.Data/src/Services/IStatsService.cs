/*
 * Declares a single query that returns counts of recent visits per date, taking a number of
 * periods and an interval length in seconds.
 */
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgHistory;
using PRIVEMEX.Data.Models.VgLogs;
using PRIVEMEX.Data.Repositories.VG;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Services
{
    public interface IStatsService
    {
        Task<List<StatVisitDateCountModel>> GetRecentVisitsByInterval(int maxPeriods, int intervalSeconds);
    }
}
