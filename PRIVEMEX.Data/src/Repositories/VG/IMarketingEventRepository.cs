/*
 * Declares storage for MarketingEventModel, keyed by a string ID where most repositories here use
 * int. Records can be deleted by ID or by model, read by ID with or without await, queried with an
 * optional filter, and upserted.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IMarketingEventRepository
    {
        void Delete(string ID);
        void Delete(MarketingEventModel entityToDelete);
        Task<IEnumerable<MarketingEventModel>> GetAsync(Expression<Func<MarketingEventT, bool>> filter = null, string includeProperties = "");
        MarketingEventModel GetByID(string ID);
        Task<MarketingEventModel> GetByIDAsync(string ID);
        
        Task UpsertAsync(MarketingEventModel entityToUpsert);
    }
}
