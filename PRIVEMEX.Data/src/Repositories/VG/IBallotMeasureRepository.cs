/*
 * Declares storage for ballot measures and their endorsers, notes, info types, note types and
 * per-language rows. Every member is async and returns model types. Most reads take one optional
 * expression. The language-row reads take a list, which is the only thing separating those
 * GetAsync overloads from the single-expression ones. Measures can be inserted and updated
 * separately as well as upserted.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IBallotMeasureRepository
    {
        /// <summary>
        /// Deletes a measure by Int32 ID or by model. Notes and endorser links have their own
        /// deletes further down.
        /// </summary>
        Task DeleteAsync(Int32 ID);
        Task DeleteAsync(BallotMeasureModel entityToDelete);
        Task<IEnumerable<BallotMeasureModel>> GetAsync(Expression<Func<BallotMeasureT, bool>> filter = null, string includeProperties = "");
        Task<BallotMeasureModel> GetByIDAsync(Int32 ID, string includeProperties = "");
        Task InsertAsync(BallotMeasureModel entityToInsert);
        Task UpdateAsync(BallotMeasureModel entityToUpdate);
        Task UpsertAsync(BallotMeasureModel entityToUpsert);
        /// <summary>
        /// Reads endorser rows through an optional BallotMeasureEndorserR expression.
        /// </summary>
        Task<IEnumerable<BallotMeasureEndorserModel>> GetBallotMeasureEndorsersAsync(Expression<Func<BallotMeasureEndorserR, bool>> filter = null, string includeProperties = ""); 
        /// <summary>
        /// Two overloads take the measure either as a model or as an Int32 ID, each with an
        /// optional further filter.
        /// </summary>
        Task<IEnumerable<BallotMeasureEndorserModel>> GetBallotMeasureEndorsersForBallotMeasureAsync(BallotMeasureModel entity, Expression<Func<BallotMeasureEndorserR, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<BallotMeasureEndorserModel>> GetBallotMeasureEndorsersForBallotMeasureAsync(Int32 ID, Expression<Func<BallotMeasureEndorserR, bool>> filter = null, string includeProperties = "");

        /// <summary>
        /// Endorser links use their own named upsert and delete methods rather than UpsertAsync or
        /// DeleteAsync overloads.
        /// </summary>
        Task UpsertBallotMeasureEndorserAsync(BallotMeasureEndorserModel entityToUpsert);
        Task<BallotMeasureNoteModel> GetBallotMeasureNoteByIDAsync(Int32 ID, string includeProperties = "");
        Task<IEnumerable<BallotMeasureNoteModel>> GetBallotMeasureNotesAsync(Expression<Func<BallotMeasureNoteT, bool>> filter = null, string includeProperties = "");
        /// <summary>
        /// Takes a measure model plus an optional note filter. There is no Int32 ID overload for
        /// notes.
        /// </summary>
        Task<IEnumerable<BallotMeasureNoteModel>> GetBallotMeasureNotesForBallotMeasureAsync(BallotMeasureModel entity, Expression<Func<BallotMeasureNoteT, bool>> filter = null, string includeProperties = "");
        Task UpsertAsync(BallotMeasureNoteModel entityToUpsert);
        /// <summary>
        /// GetAsync() and GetAsync(null) are ambiguous across the five GetAsync overloads here, so
        /// callers must type the filter argument.
        /// </summary>
        Task<IEnumerable<BallotMeasureLanguageModel>> GetAsync(List<Expression<Func<BallotMeasureL, bool>>> filterList = null,
                                                               string includeProperties = ""); 
        Task UpsertAsync(BallotMeasureLanguageModel entityToUpsert);

        Task<IEnumerable<BallotMeasureNoteLanguageModel>> GetAsync(List<Expression<Func<BallotMeasureNoteL, bool>>> filterList = null,
                                                               string includeProperties = "");
        Task UpsertAsync(BallotMeasureNoteLanguageModel entityToUpsert);
        Task<BallotMeasureInfoTypeModel> GetBallotMeasureInfoTypeByIDAsync(Int32 ID, string includeProperties = "");

        /// <summary>
        /// Info types are read with a single expression, while their language rows below take a
        /// list.
        /// </summary>
        Task<IEnumerable<BallotMeasureInfoTypeModel>> GetAsync(Expression<Func<BallotMeasureInfoTypeN, bool>> filter = null, string includeProperties = "");
        Task UpsertAsync(BallotMeasureInfoTypeModel entityToUpsert);
        Task<IEnumerable<BallotMeasureInfoTypeLanguageModel>> GetAsync(List<Expression<Func<BallotMeasureInfoTypeL, bool>>> filterList = null,
                                                               string includeProperties = "");
        Task UpsertAsync(BallotMeasureInfoTypeLanguageModel entityToUpsert);

        /// <summary>
        /// The only GetAsync here without an includeProperties parameter; note types also have no
        /// upsert or delete.
        /// </summary>
        Task<IEnumerable<BallotMeasureNoteTypeModel>> GetAsync(Expression<Func<BallotMeasureNoteTypeN, bool>> filter = null);

        Task DeleteAsync(BallotMeasureNoteModel entityToDelete);

        /// <summary>
        /// Takes search criteria and an endorser model instead of expressions, and yields ballot
        /// measure models.
        /// </summary>
        Task<IEnumerable<BallotMeasureModel>> GetBallotMeasureForEndorserAsync(EndorserSearchCriteria searchCriteria, EndorserBallotMeasureModel endorser);

        Task DeleteBallotMeasureEndorserAsync(BallotMeasureEndorserModel entityToDelete);
    }
}
