/*
 * Declares a log query that returns display rows between a start date and an end date, optionally
 * narrowed to one PersK, and exposes a settable SqlTimeout.
 */
using PRIVEMEX.Data.Db.VgLogs;
using PRIVEMEX.Data.Models.VgLogs;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgLogs
{
	public interface ILogRepository
	{
        public int SqlTimeout { get; set; }
        Task<IEnumerable<LogDisplayModel>> GetLogDisplay(DateTime startDate, DateTime endDate, int? PersK = null);
    }
}
