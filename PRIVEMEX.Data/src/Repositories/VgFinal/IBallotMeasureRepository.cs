/*
 * Declares the ballot measure store contract, covering measures and their endorsers and notes.
 * Queries filter on stored entity types such as BallotMeasureF and return models, records or a
 * PagedResults wrapper. The endorser and note reads take the parent BallotMeasureModel as their
 * first argument. Endorsers and notes are written only through upserts.
 */
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.VGFinal;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgFinal
{
    public interface IBallotMeasureRepository
    {
        /// <summary>
        /// A measure can be deleted by int ID or by model, and both deletes are synchronous.
        /// </summary>
        void Delete(int ID);
        void Delete(BallotMeasureModel entityToDelete);
        Task<IEnumerable<BallotMeasureModel>> GetAsync(Expression<Func<BallotMeasureF, bool>> filter = null,
            string includeProperties = "");
        /// <summary>
        /// This overload takes a list of filters and returns VgFinalBallotMeasureRecord instead of
        /// BallotMeasureModel, so the filter argument's type decides the result shape.
        /// </summary>
        Task<IEnumerable<VgFinalBallotMeasureRecord>> GetAsync(List<Expression<Func<BallotMeasureF, bool>>> filterList = null,
            string includeProperties = "");
        /// <summary>
        /// Paging defaults to page 1 with 6 items per page. TKey is the type of the orderBy key;
        /// ordering by an int property, for example, makes TKey int.
        /// </summary>
        Task<PagedResults<BallotMeasureModel>> GetAsyncPaged<TKey>(
            List<Expression<Func<BallotMeasureF, bool>>>? filterList = null,
            Expression<Func<BallotMeasureF, TKey>>? orderBy = null,
            string includeProperties = "",
            int page = 1, int pageSize = 6);
        Task<BallotMeasureModel> GetByIDAsync(int ID, string includeProperties = "");
        Task<IEnumerable<BallotMeasureEndorserModel>> GetBallotMeasureEndorsersForBallotMeasureAsync(BallotMeasureModel entity, Expression<Func<BallotMeasureEndorserF, bool>> filter = null,
            string includeProperties = "");
        Task<IEnumerable<BallotMeasureNoteModel>> GetBallotMeasureNotesForBallotMeasureAsync(BallotMeasureModel entity, Expression<Func<BallotMeasureNoteF, bool>> filter = null,
            string includeProperties = "");
        Task InsertAsync(BallotMeasureModel entityToInsert);
        Task UpdateAsync(BallotMeasureModel entityToUpdate);
        Task UpsertAsync(BallotMeasureModel entityToUpsert);
        Task UpsertBallotMeasureEndorserAsync(BallotMeasureEndorserModel entityToUpsert);
        Task UpsertBallotMeasureNoteAsync(BallotMeasureNoteModel entityToUpsert);
    }
}
