using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class ScoringRepository
    {
        // now for the synchronous invocations that some must have
        public void Upsert (ScoreQuestionModel entityToUpsert) => this.UpsertAsync(entityToUpsert).Wait();
        /// <summary>
        /// Blocks until the async upsert completes. Exceptions arrive wrapped in an
        /// AggregateException.
        /// </summary>
        public void Upsert (ScoreCandidateModel entityToUpsert) => this.UpsertAsync(entityToUpsert).Wait();
    }
}
