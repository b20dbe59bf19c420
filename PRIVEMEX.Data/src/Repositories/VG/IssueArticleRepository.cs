/*
 * Reads, inserts, updates and deletes issue articles and their per-language rows, converting
 * between database entities and models with the injected mapper. Every method opens its own
 * VGContext and disposes it before returning, so no tracked entity lasts from one call to the
 * next. Reads apply each filter in turn and eager-load navigation names given as a comma-separated
 * string. Writes look a row up by its key, then either map the model onto the found entity or add
 * a new one, and afterwards copy the stored key back onto the caller's model. Inserting a new
 * article takes two saves: the article row first, then a nested upsert that stores its languages.
 */
using System.Linq.Expressions;
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Repositories.VG
{
    public class IssueArticleRepository : IIssueArticleRepository
    {
        internal readonly IMapper _mapper;

        public IssueArticleRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        #region Read
        /// <summary>
        /// Synchronous form of GetAsync. It runs GetAsync on the thread pool and blocks on Result,
        /// so a failure surfaces wrapped in an AggregateException.
        /// </summary>
        public IEnumerable<IssueArticleModel> Get(List<Expression<Func<IssueArticleT, bool>>>? filterList = null, string includeProperties = "")
        {
            var findTask = Task.Run(async() => await GetAsync( filterList,  includeProperties));

            return findTask.Result;
        }

        public async Task<IEnumerable<IssueArticleModel>> GetAsync(List<Expression<Func<IssueArticleT, bool>>>? filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<IssueArticleT> query = context.IssueArticleTs;


            // Each filter is added with its own Where, so a row must match all of them; a null or
            // empty list returns every article.
            if (filterList != null && filterList.Count > 0)
            {

                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }
            }

            if (!String.IsNullOrEmpty(includeProperties))
            {
                // Names are split on commas with empty pieces dropped, so "A,,B" adds two includes
                // and a string made only of commas adds none.
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var list = await query.ToListAsync();

            // The entities are tracked while loading, but the context is disposed on return, so
            // the mapped models keep no link to it.
            return _mapper.Map<List<IssueArticleT>, IEnumerable<IssueArticleModel>>(list);
        }
        #endregion

        #region Write
        public void Upsert(IssueArticleModel entityToUpsert)
        {
            // Blocks the caller until UpsertAsync finishes, so the save and key write-back are done
            // on return and any exception from UpsertAsync reaches the caller.
            Task.Run(async () => await UpsertAsync(entityToUpsert)).GetAwaiter().GetResult();
        }

        public async Task UpsertAsync(IssueArticleModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            // SingleOrDefaultAsync returns null when no row has this key, which sends the model
            // down the insert path; it throws if more than one row matches.
            var objToUpsert = await context.IssueArticleTs
                .SingleOrDefaultAsync(x => x.IssueArticleK == entityToUpsert.IssueArticleK);

            if (objToUpsert != null)
            {
                _mapper.Map(entityToUpsert, objToUpsert);

                // Update marks the entity Modified, so the state check below passes and the save
                // runs even when no value actually changed.
                context.IssueArticleTs.Update(objToUpsert);
            }
            else
            {
                // Languages are detached before mapping, so the first save inserts only the
                // article row; they are put back, carrying the new key, and saved by the update.
                var saveLanguages = entityToUpsert.Languages;
                entityToUpsert.Languages = null;
                objToUpsert = _mapper.Map<IssueArticleT>(entityToUpsert);

                context.IssueArticleTs.Add(objToUpsert);
                await context.SaveChangesAsync();
                // After the first save the entity holds the key the database generated. It is
                // copied to the model so that the nested upsert below can find the new row.
                entityToUpsert.IssueArticleK = objToUpsert.IssueArticleK;
                entityToUpsert.Languages = saveLanguages;
                // Each language and each translation record that is present gets the new article
                // key; the null-conditional assignments skip translation data that is absent.
                foreach (var language in entityToUpsert.Languages)
                {
                    language.IssueArticleK = objToUpsert.IssueArticleK;
                    language.TranslationBibleVerseData?.ObjectIntK = objToUpsert.IssueArticleK;
                    language.TranslationDemocraticPartyPlatformData?.ObjectIntK = objToUpsert.IssueArticleK;
                    language.TranslationRepublicanPartyPlatformData?.ObjectIntK = objToUpsert.IssueArticleK;
                    language.TranslationTitleData?.ObjectIntK = objToUpsert.IssueArticleK;
                    language.TranslationWhatTheBibleData?.ObjectIntK = objToUpsert.IssueArticleK;
                    language.TranslationBodyData?.ObjectIntK = objToUpsert.IssueArticleK;
                }
                // This call now finds the inserted row by its key and so takes the update branch.
                // Returning afterwards skips the outer save, because this context's insert has
                // already been written.
                await UpsertAsync(entityToUpsert);
                return;
            }

            var ee = context.Entry(objToUpsert);
            // An Unchanged entity has nothing to write, and the key is copied back only after a
            // save succeeds.
            if (ee.State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();

                    entityToUpsert.IssueArticleK = objToUpsert.IssueArticleK;
                }
                catch (Exception e)
                {
                    // The exception is logged and then rethrown with a bare throw, which keeps its
                    // original stack trace for the caller.
                    await StaticLog.LogException(e);

                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the article whose key matches the model. A missing row is a no-op, and more than
        /// one match makes SingleOrDefaultAsync throw.
        /// </summary>
        public async Task DeleteAsync(IssueArticleModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            var item = await context.IssueArticleTs.Where(x => x.IssueArticleK == entityToDelete.IssueArticleK)
                .SingleOrDefaultAsync();

            if (item != null)
            { 
                context.IssueArticleTs.Remove(item);

                await context.SaveChangesAsync();
            }
        }
        #endregion

        #region Read languages
        /// <summary>
        /// Uses the same query steps as the article GetAsync, but over the language table: filters
        /// combine as AND and include names are split on commas.
        /// </summary>
        public async Task<IEnumerable<IssueArticleLanguageModel>> GetAsync(List<Expression<Func<IssueArticleL, bool>>>? filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<IssueArticleL> query = context.IssueArticleLs;


            if (filterList != null && filterList.Count > 0)
            {

                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }
            }

            if (!String.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var list = await query.ToListAsync();

            return _mapper.Map<List<IssueArticleL>, IEnumerable<IssueArticleLanguageModel>>(list);
        }
        #endregion

        #region Write languages
        /// <summary>
        /// Upserts one language row keyed by IssueArticleTranslationK. An existing row receives the
        /// model's values; otherwise a new row is added. After the save, the stored key, including
        /// a newly generated one, is written back to the model. Unlike the article upsert, this
        /// finishes in a single save.
        /// </summary>
        public async Task UpsertAsync(IssueArticleLanguageModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            var objToUpsert = await context.IssueArticleLs
                .SingleOrDefaultAsync(x => x.IssueArticleTranslationK == entityToUpsert.IssueArticleTranslationK);

            if (objToUpsert != null)
            {
                _mapper.Map(entityToUpsert, objToUpsert);

                context.IssueArticleLs.Update(objToUpsert);
            }
            else
            {
                objToUpsert = _mapper.Map<IssueArticleL>(entityToUpsert);

                context.IssueArticleLs.Add(objToUpsert);
            }

            var ee = context.Entry(objToUpsert);
            if (ee.State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();

                    entityToUpsert.IssueArticleTranslationK = objToUpsert.IssueArticleTranslationK;
                }
                catch (Exception e)
                {
                    await StaticLog.LogException(e);

                    throw;
                }
            }
        }
        #endregion
    }
}
