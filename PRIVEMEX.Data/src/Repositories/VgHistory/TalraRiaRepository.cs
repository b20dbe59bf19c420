/*
 * Declares data access for voters, voter addresses and visit addresses. Each of the three is read
 * through its own GetAsync overload, and the overload is chosen by the entity type in the filter
 * expression (VoterT, VoterAddrT or VisitAddrRT). Voters can also be deleted by ID or by model and
 * fetched by ID, either synchronously or asynchronously.
 */
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models.VgHistory;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgHistory
{
	public interface TalraRiaRepository
	{
        void Delete(int ID);
        void Delete(VoterModel entityToDelete);
        /// <summary>
        /// All three GetAsync overloads default both parameters, so a call with no arguments
        /// matches each of them equally and will not compile; pass a filter typed to the wanted
        /// entity.
        /// </summary>
        Task<IEnumerable<VoterModel>> GetAsync(Expression<Func<VoterT, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<VoterModel>> GetLimitedAsync(Expression<Func<VoterT, bool>> filter = null);
        Task<IEnumerable<VoterAddressModel>> GetAsync(Expression<Func<VoterAddrT, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<VisitAddressModel>> GetAsync(Expression<Func<VisitAddrRT, bool>> filter = null, string includeProperties = "");
        VoterModel GetByID(int ID);
        Task<VoterModel> GetByIDAsync(int ID);
        /// <summary>
        /// Only the voter upsert returns an int; the two address upserts return a plain Task.
        /// </summary>
        Task<int> UpsertAsync(VoterModel entityToUpsert);
        Task UpsertAsync(VoterAddressModel entityToUpsert);
        Task UpsertAsync(VisitAddressModel entityToUpsert);
    }
}
