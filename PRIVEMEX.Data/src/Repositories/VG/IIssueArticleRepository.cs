/*
 * Declares storage for issue articles and their per-language entries. Articles get sync and async
 * reads and upserts plus an async delete, while language entries get only an async read and an
 * async upsert.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IIssueArticleRepository
    {
        Task DeleteAsync(IssueArticleModel entityToDelete);
        IEnumerable<IssueArticleModel> Get(List<Expression<Func<IssueArticleT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<IssueArticleModel>> GetAsync(List<Expression<Func<IssueArticleT, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// This overload differs from the one above only in its predicate type, IssueArticleL
        /// versus IssueArticleT. A bare GetAsync() or GetAsync(null) therefore cannot be resolved,
        /// so callers must pass a typed list.
        /// </summary>
        Task<IEnumerable<IssueArticleLanguageModel>> GetAsync(List<Expression<Func<IssueArticleL, bool>>> filterList = null, string includeProperties = "");
        void Upsert(IssueArticleModel entityToUpsert);
        Task UpsertAsync(IssueArticleModel entityToUpsert);
        Task UpsertAsync(IssueArticleLanguageModel entityToUpsert);
    }
}
