/*
 * Declares reading and deleting of application log entries, filtered by a list of separate
 * expressions over VoterSiteApplicationLogT rather than by a single one.
 */
using PRIVEMEX.Data.Db.VgLogs;
using PRIVEMEX.Data.Models.VgLogs;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgLogs
{
	public interface IApplicationLogRepository
	{
        Task Delete(VoterSiteApplicationLogModel entityToDelete);
        Task<IEnumerable<VoterSiteApplicationLogModel>> GetAsync(List<Expression<Func<VoterSiteApplicationLogT, bool>>> filterList = null, string includeProperties = "");
    }
}
