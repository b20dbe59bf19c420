/*
 * Declares persistence for LogPubRunModel and LogPubModel, with separate insert, update and upsert
 * tasks for each. Only runs can be fetched by ID or deleted, and both Delete overloads are
 * synchronous while every other member returns a Task.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface ILogPubRepository
    {
        void Delete(int ID);
        void Delete(LogPubRunModel entityToDelete);
        /// <summary>
        /// This and the next GetAsync differ only in predicate type, LogPubRunT versus LogPubT.
        /// Because both filters default to null, a call with no arguments is ambiguous and needs a
        /// typed filter.
        /// </summary>
        Task<IEnumerable<LogPubRunModel>> GetAsync(Expression<Func<LogPubRunT, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<LogPubModel>> GetAsync(Expression<Func<LogPubT, bool>> filter = null, string includeProperties = "");

        Task<LogPubRunModel> GetByIDAsync(int ID, string includeProperties = "");

        Task InsertAsync(LogPubModel entityToInsert);

        Task InsertAsync(LogPubRunModel entityToInsert);

        Task UpdateAsync(LogPubModel entityToUpdate);

        Task UpdateAsync(LogPubRunModel entityToUpdate);

        Task UpsertAsync(LogPubModel entityToUpsert);
        Task UpsertAsync(LogPubRunModel entityToUpsert);
    }
}
