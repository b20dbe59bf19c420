using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models.VgHistory;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgHistory
{
	/// <summary>
	/// Repository for stored voter choices; callers filter on the VoterChoicesT entity and receive
	/// mapped models.
	/// </summary>
	public interface TalraRiaChoicesRepository
	{
        /// <summary>
        /// Deletes the voter's choices rows by VoterK, for when the caller has no loaded model.
        /// </summary>
        void Delete(int ID);
        void Delete(VoterChoicesModel entityToDelete);
        Task<IEnumerable<VoterChoicesModel>> GetAsync(Expression<Func<VoterChoicesT, bool>> filter = null, string includeProperties = "");
        Task UpsertAsync(VoterChoicesModel entityToUpsert);
    }
}
