/*
 * Declares reads and writes for ExportClientModel, with sync and async forms of both read and
 * upsert but only an async delete. Reads take an optional list of ExportClientT predicates and an
 * include string that defaults to empty.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IExportClientRepository
    {
        Task DeleteAsync(ExportClientModel entityToDelete);
        IEnumerable<ExportClientModel> Get(List<Expression<Func<ExportClientT, bool>>>? filterList = null, string includeProperties = "");
        Task<IEnumerable<ExportClientModel>> GetAsync(List<Expression<Func<ExportClientT, bool>>>? filterList = null, string includeProperties = "");
        void Upsert(ExportClientModel entityToUpsert);
        Task UpsertAsync(ExportClientModel entityToUpsert);
    }
}
