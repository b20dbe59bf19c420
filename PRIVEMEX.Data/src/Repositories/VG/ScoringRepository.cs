/*
 * Stores panelist scores at two levels. Question-level scores live in ScoreQuesT, matched by the
 * CanK, PanelistK and QuesK triple. Candidate-level scores live in ScoreCanT, matched by ScoreCanK
 * for updates and by CanK and PanelistK for deletion. Each level has a filtered reader, an upsert
 * that updates a matching row or inserts a new one, and a delete that does nothing when no row
 * matches. Every method opens and disposes its own VGContext, the synchronous Get overloads block
 * on their async counterparts, and failed saves in the upserts reach the caller as exceptions.
 */
using AutoMapper;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Libs;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Methods are overloaded by entity type: ScoreQuesT filters select the question-level
    /// overloads and ScoreCanT filters select the candidate-level ones.
    /// </summary>
    public interface IScoringRepository
    {
        IEnumerable<ScoreQuestionModel> Get(List<Expression<Func<ScoreQuesT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<ScoreQuestionModel>> GetAsync(List<Expression<Func<ScoreQuesT, bool>>> filterList = null, string includeProperties = "");
        void Upsert(ScoreQuestionModel entityToUpsert);
        Task UpsertAsync(ScoreQuestionModel entityToUpsert);
        Task DeleteAsync(ScoreQuestionModel entityToDelete);
        IEnumerable<ScoreCandidateModel> Get(List<Expression<Func<ScoreCanT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<ScoreCandidateModel>> GetAsync(List<Expression<Func<ScoreCanT, bool>>> filterList = null, string includeProperties = "");
        void Upsert(ScoreCandidateModel entityToUpsert);
        Task UpsertAsync(ScoreCandidateModel entityToUpsert);
        Task DeleteAsync(ScoreCandidateModel entityToDelete);
    }

    public partial class ScoringRepository : IScoringRepository
    {

        /// <summary>
        /// Builds models from loaded entities, and builds or refreshes entities from incoming
        /// models.
        /// </summary>
        internal readonly IMapper _mapper;
        public ScoringRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// To get the score from Question base on CanK, PanelistK and QuesK
        /// </summary>
        /// <param name="filterList">Use these filter: CanK, PanelistK, QuesK</param>
        public IEnumerable<ScoreQuestionModel> Get(List<Expression<Func<ScoreQuesT, bool>>>? filterList = null,
            string includeProperties = "")
        {
            // Blocks the calling thread until the thread-pool task finishes; .Result wraps any
            // failure in an AggregateException.
            return Task.Run(async () =>
            {
                return await GetAsync(filterList, includeProperties);
            }).Result;
        }

        /// <summary>
        /// To get the score from Question base on CanK, PanelistK and QuesK
        /// </summary>
        /// <param name="filterList">Use these filter: CanK, PanelistK, QuesK</param>
        public async Task<IEnumerable<ScoreQuestionModel>> GetAsync(List<Expression<Func<ScoreQuesT, bool>>>? filterList = null,
            string includeProperties = "")
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                IQueryable<ScoreQuesT> items = context.ScoreQuesTs;
                // Each expression adds another Where, so the filters are ANDed: [x => x.CanK == 5,
                // x => x.PanelistK == 2] returns only rows with both values. A null or empty list
                // returns every row.
                if (filterList != null && filterList.Count > 0)
                {
                    foreach (Expression<Func<ScoreQuesT, bool>> filter in filterList)
                    {
                        items = items.Where(filter);
                    }
                }
                
                if (!string.IsNullOrEmpty(includeProperties))
                {
                    // Blank entries in the comma-separated list are skipped, and each remaining
                    // name becomes one Include.
                    foreach (string includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        items = items.Include(includeProperty);
                    }
                }
                // Entities are loaded with tracking, but the context is disposed before the mapped
                // models are returned.
                var entities = await items.ToListAsync();
                var models = _mapper.Map<List<ScoreQuesT>, IEnumerable<ScoreQuestionModel>>(entities);

                return models;
            }
        }

        /// <summary>
        /// Update score Question
        /// </summary>
        public async Task UpsertAsync(ScoreQuestionModel entityToUpsert)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                // The triple CanK, PanelistK and QuesK identifies a question score; if more than
                // one row shares it, SingleOrDefaultAsync throws before anything is saved.
                var obj = await context.ScoreQuesTs.SingleOrDefaultAsync(x => x.CanK == entityToUpsert.CanK &&
                                                                                           x.PanelistK == entityToUpsert.PanelistK &&
                                                                                           x.QuesK == entityToUpsert.QuesK);
                //Update
                if (obj != null)
                {
                    // Only Score is copied on update; other fields of the incoming model are
                    // ignored for an existing row.
                    obj.Score = entityToUpsert.Score;
                    context.ScoreQuesTs.Update(obj); 
                }
                else //Insert
                {
                    // A new row is built from the whole model through the mapper, not just from
                    // Score.
                    obj = _mapper.Map<ScoreQuestionModel, ScoreQuesT>(entityToUpsert);
                    context.ScoreQuesTs.Add(obj);
                }
                // Add leaves the entry Added and Update marks it Modified; the save runs for any
                // state other than Unchanged.
                if (context.Entry(obj).State != EntityState.Unchanged)
                {
                    try
                    {
                        // Save failures are logged and then thrown to the caller.
                        await context.SaveChangesAsync();
                    }
                    catch (Exception ex)
                    {
                        await StaticLog.LogException(ex);

                        // A bare throw keeps the original stack trace for the caller.
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Delete score Question
        /// </summary>
        public async Task DeleteAsync(ScoreQuestionModel entityToDelete)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                // Uses the same three-key match as the upsert; no match means nothing is deleted
                // and no error is raised.
                var obj = await context.ScoreQuesTs.SingleOrDefaultAsync(x => x.CanK == entityToDelete.CanK &&
                                                                                           x.PanelistK == entityToDelete.PanelistK &&
                                                                                           x.QuesK == entityToDelete.QuesK);
                //Delete
                if (obj != null)
                {
                    context.ScoreQuesTs.Remove(obj); 
                    await context.SaveChangesAsync();
                }
            }
        }

        /// <summary>
        /// To get the score from Candidate base on CanK and PanelistK
        /// </summary>
        /// <param name="filterList">Use these filter: CanK, PanelistK</param>
        public IEnumerable<ScoreCandidateModel> Get(List<Expression<Func<ScoreCanT, bool>>>? filterList = null,
            string includeProperties = "")
        {
            // Same blocking wrapper as the question overload, chosen by the ScoreCanT filter type.
            return Task.Run(async () =>
            {
                return await GetAsync(filterList, includeProperties);
            }).Result;
        }

        /// <summary>
        /// To get the score from Candidate base on CanK and PanelistK
        /// </summary>
        /// <param name="filterList">Use these filter: CanK, PanelistK</param>
        public async Task<IEnumerable<ScoreCandidateModel>> GetAsync(List<Expression<Func<ScoreCanT, bool>>>? filterList = null,
            string includeProperties = "")
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                IQueryable<ScoreCanT> items = context.ScoreCanTs;
                // Filters stack the same way as for question scores, e.g. one CanK filter plus one
                // PanelistK filter selects that candidate-panelist pair.
                if (filterList != null && filterList.Count > 0)
                {
                    foreach (Expression<Func<ScoreCanT, bool>> filter in filterList)
                    {
                        items = items.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (string includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        items = items.Include(includeProperty);
                    }
                }

                // The candidate query has no preset includes, so navigations load only when they
                // are named in includeProperties.
                var entities = await items.ToListAsync();
                var models = _mapper.Map<List<ScoreCanT>, IEnumerable<ScoreCandidateModel>>(entities);

                return models;
            }
        }

        /// <summary>
        /// Update score Candidate
        /// </summary>
        public async Task UpsertAsync(ScoreCandidateModel entityToUpsert)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                // The candidate row is looked up by its own key ScoreCanK, so a model whose
                // ScoreCanK matches no row takes the insert branch.
                var obj = await context.ScoreCanTs.SingleOrDefaultAsync(x => x.ScoreCanK == entityToUpsert.ScoreCanK);

                //UPDATE
                if (obj != null)
                {
                    // Unlike the question upsert, every mapped field of the model is copied onto
                    // the tracked row, not just the score.
                    _mapper.Map(entityToUpsert, obj);

                    context.ScoreCanTs.Update(obj);

                    // Update marks the entry Modified, so this save runs whenever a row was found.
                    if (context.Entry(obj).State != EntityState.Unchanged)
                    {
                        try
                        {
                            await context.SaveChangesAsync();
                        }
                        catch (Exception ex)
                        {
                            await StaticLog.LogException(ex);

                            throw;
                        }
                    }
                }
                else //INSERT
                {
                    // The insert builds a fresh entity from the whole model.
                    obj = _mapper.Map<ScoreCandidateModel, ScoreCanT>(entityToUpsert);

                    context.ScoreCanTs.Add(obj);

                    // Here a save failure reaches the caller without being logged, unlike the
                    // update branch.
                    await context.SaveChangesAsync();

                    // The key assigned on save is copied back, so a later UpsertAsync with the
                    // same model finds the row and updates it instead of inserting again.
                    entityToUpsert.ScoreCanK = obj.ScoreCanK;
                }
            }
        }

        /// <summary>
        /// Delete score Candidate
        /// </summary>
        public async Task DeleteAsync(ScoreCandidateModel entityToDelete)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                // Deletion matches on CanK and PanelistK rather than ScoreCanK, so the pair must
                // identify at most one row or SingleOrDefaultAsync throws.
                var obj = await context.ScoreCanTs.SingleOrDefaultAsync(
                    x => x.CanK == entityToDelete.CanK &&
                    x.PanelistK == entityToDelete.PanelistK);

                //DELETE
                if (obj != null)
                {
                    context.ScoreCanTs.Remove(obj);
                    await context.SaveChangesAsync();
                }
            }
        }
    }
}
