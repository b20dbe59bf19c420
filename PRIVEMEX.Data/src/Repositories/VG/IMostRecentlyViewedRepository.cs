/*
 * Declares storage for MostRecentlyViewedModel with int IDs, supporting delete by ID or by model,
 * sync and async ID lookup, a filtered query and upsert.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IMostRecentlyViewedRepository
    {
        void Delete(int ID);
        void Delete(MostRecentlyViewedModel entityToDelete);
        Task<IEnumerable<MostRecentlyViewedModel>> GetAsync(Expression<Func<MostRecentlyViewedT, bool>> filter = null, string includeProperties = "");
        MostRecentlyViewedModel GetByID(int ID);
        Task<MostRecentlyViewedModel> GetByIDAsync(int ID);
        /// <summary>
        /// Returns a collection for one persK and takes no filter or include arguments.
        /// </summary>
        Task<IEnumerable<MostRecentlyViewedModel>> GetBySignedInK(int persK);
        Task UpsertAsync(MostRecentlyViewedModel entityToUpsert);
    }
}
