/*
 * Declares asynchronous storage for endorser records, their candidate links and their
 * ballot-measure entries, each with its own Delete and UpsertAsync overload. Queries take an
 * optional predicate written against the database types EndorserR or EndorserT, but results come
 * back as model types.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IEndorserRepository
    {
        Task Delete(EndorserCandidateLink entityToDelete);
        Task Delete(EndorserBallotMeasureModel entityToDelete);
        Task Delete(EndorserModel entityToDelete);
        Task<IEnumerable<EndorserCandidateLink>> GetAsync(Expression<Func<EndorserR, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<EndorserModel>> GetAsync(Expression<Func<EndorserT, bool>> filter = null, string includeProperties = "");
        /// <summary>
        /// This needs its own name because it takes the same EndorserT predicate as the GetAsync
        /// above it, and C# cannot overload on return type alone.
        /// </summary>
        Task<IEnumerable<EndorserBallotMeasureModel>> GetEndorserBallotMeasureAsync(Expression<Func<EndorserT,bool>> filter = null, string includeProperties = "");        
        Task UpsertAsync(EndorserCandidateLink entityToUpsert);
        Task UpsertAsync(EndorserBallotMeasureModel entityToUpsert);
        Task UpsertAsync(EndorserModel entityToUpsert);
    }
}
