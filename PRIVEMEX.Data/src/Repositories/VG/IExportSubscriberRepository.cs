/*
 * Mirrors the export client contract for ExportSubscriberModel: sync and async reads and upserts,
 * and async-only deletion. Reads accept an optional list of predicates over ExportSubscriberT
 * rather than over the model type.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IExportSubscriberRepository
    {
        Task DeleteAsync(ExportSubscriberModel entityToDelete);
        IEnumerable<ExportSubscriberModel> Get(List<Expression<Func<ExportSubscriberT, bool>>>? filterList = null, string includeProperties = "");
        Task<IEnumerable<ExportSubscriberModel>> GetAsync(List<Expression<Func<ExportSubscriberT, bool>>>? filterList = null, string includeProperties = "");
        void Upsert(ExportSubscriberModel entityToUpsert);
        Task UpsertAsync(ExportSubscriberModel entityToUpsert);
    }
}
