/*
 * Declares data access for visits and for the page, race and contact rows tied to a visit. Reads
 * are filtered by expressions over the VisitT entity type but return VisitModel objects, while
 * writes take model objects. Some operations come in both synchronous and asynchronous form and
 * others in only one, so callers must pick the overload that exists for their context.
 */
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models.VgHistory;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgHistory
{
	public interface IVisitRepository
	{
		/// <summary>
		/// The filter is written against VisitT, not VisitModel, so callers name entity members in
		/// it; both parameters are optional, defaulting to null and an empty string.
		/// </summary>
		Task<IEnumerable<VisitModel>> GetAsync(Expression<Func<VisitT, bool>> filter = null, string includeProperties = "");
        VisitModel GetByID(int visitK, bool includeVoter = false);
        Task InsertAsync(VisitModel entityToInsert);
        Task UpdateAsync(VisitModel entityToUpdate);
        Task UpsertAsync(VisitModel entityToUpsert);
        void InsertVisitPage(VisitPageModel entityToInsert);
        Task UpdateVisitPageAsync(VisitPageModel entityToUpdate);
        Task InsertVisitPageAsync(VisitPageModel entityToInsert);
        Task InsertVisitRaceAsync(VisitRaceModel entityToInsert);
        Task UpdateVisitRaceAsync(VisitRaceModel entityToUpdate);
        /// <summary>
        /// Returns a single VisitModel for the voter key, not a list.
        /// </summary>
        Task<VisitModel> GetLatestForVoter(int voterK);
        void Insert(VisitContactModel entityToInsert);
        Task InsertAsync(VisitContactModel entityToInsert);
    }
}
