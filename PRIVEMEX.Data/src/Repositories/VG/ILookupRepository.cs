/*
 * Declares access to UrlTypeModel records: a filtered async query over UrlTypeN, a by-ID read in
 * sync and async forms, an async upsert and a synchronous delete.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface ILookupRepository
    {
        void Delete(UrlTypeModel entityToDelete);
        Task<IEnumerable<UrlTypeModel>> GetAsync(Expression<Func<UrlTypeN, bool>> filter = null, string includeProperties = "");
        UrlTypeModel GetByID(int ID);
        Task<UrlTypeModel> GetByIDAsync(int ID);
        Task UpsertAsync(UrlTypeModel entityToUpsert);
    }
}
