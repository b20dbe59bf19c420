/*
 * Reads and writes question-answer records, their tags and their per-culture language rows through
 * an EF Core VGContext, and converts entities to models with AutoMapper. Every method opens its
 * own context from DbContextFactory and disposes it on return, so no tracked entities carry over
 * between calls; the mapper is the only shared state. The query methods AND together any filter
 * expressions and apply comma-separated include paths before running one query. The
 * question-answer and tag upserts insert the parent first with its child collections set aside,
 * copy the generated key into the children, then call themselves again so the second pass updates
 * the row and saves the children with it.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG
{   
    /// <summary>
    /// Three groups of overloads, told apart by the entity type in the filter expressions:
    /// QuestionAnswerN for question-answers, QuestionAnswerTagT for tags and QuestionAnswerL for
    /// language rows.
    /// </summary>
    public interface IQuestionAnswerRepository
    {
        Task<QuestionAnswerModel> GetByIDAsync(int id);
        Task UpsertAsync(QuestionAnswerModel entityToUpsert);
        Task DeleteAsync(QuestionAnswerModel entityToDelete);
        void Upsert(QuestionAnswerModel entityToUpsert);
        IEnumerable<QuestionAnswerModel> Get(List<Expression<Func<QuestionAnswerN, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<QuestionAnswerModel>> GetAsync(List<Expression<Func<QuestionAnswerN, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// Filters and include paths behave as in GetAsync; page is 1-based.
        /// </summary>
        Task<PagedResults<QuestionAnswerModel>> GetPagedItemsAsync(List<Expression<Func<QuestionAnswerN, bool>>> filterList = null, string includeProperties = "", int page = 1, int pageSize = 6);
        IEnumerable<QuestionAnswerTagModel> Get(List<Expression<Func<QuestionAnswerTagT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<QuestionAnswerTagModel>> GetAsync(List<Expression<Func<QuestionAnswerTagT, bool>>> filterList = null, string includeProperties = "");
        void Upsert(QuestionAnswerTagModel entityToUpsert);
        Task UpsertAsync(QuestionAnswerTagModel entityToUpsert);
        Task DeleteAsync(QuestionAnswerTagModel entityToDelete);
        Task<IEnumerable<QuestionAnswerLanguageModel>> GetAsync(List<Expression<Func<QuestionAnswerL, bool>>> filterList = null, string includeProperties = "");
        Task UpsertAsync(QuestionAnswerLanguageModel entityToUpsert);
    }

    /// <summary>
    /// The question answer repository.
    /// </summary>
    public class QuestionAnswerRepository : IQuestionAnswerRepository
    {
        /// <summary>
        /// The mapper
        /// </summary>
        internal readonly IMapper _mapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuestionAnswerRepository"/> class.
        /// </summary>
        /// <param name="mapper">The mapper.</param>
        public QuestionAnswerRepository(IMapper mapper) =>
            this._mapper = mapper;

        /// <summary>
        /// Gets the specified filter list.
        /// </summary>
        /// <param name="filterList">The filter list.</param>
        /// <param name="includeProperties">The include properties.</param>
        /// <returns></returns>
        public IEnumerable<QuestionAnswerModel> Get(List<Expression<Func<QuestionAnswerN, bool>>>? filterList = null, string includeProperties = "") =>
            Task.Run(async () => await this.GetAsync(filterList, includeProperties)).Result;

        /// <summary>
        /// Gets the specified filter list.
        /// </summary>
        /// <param name="filterList">The filter list.</param>
        /// <param name="includeProperties">The include properties.</param>
        /// <returns></returns>
        public async Task<IEnumerable<QuestionAnswerModel>> GetAsync(List<Expression<Func<QuestionAnswerN, bool>>>? filterList = null, string includeProperties = "")
        {
            // Each call gets a fresh context with the argument 300 and disposes it when the method
            // exits, including after the rethrow below.
            using var context = DbContextFactory.NewContext<VGContext>(300);
            try
            {
                // Ordering is applied before the filters. Adding Where after OrderByDescending
                // still yields one SQL query sorted by Sequence, highest first.
                IQueryable<QuestionAnswerN> query = context.QuestionAnswerNs
                    .OrderByDescending(a => a.Sequence);
                // A null or empty list means no filtering; each filter narrows the query further,
                // so all of them must hold for a row to be returned.
                if (filterList != null && filterList.Count > 0)
                {
                    foreach (var filter in filterList)
                    {
                        query = query.Where(filter);
                    }
                }
                if (!string.IsNullOrEmpty(includeProperties))
                {
                    // Paths are split on commas and empty pieces are dropped, so "A,,B" includes A
                    // and B; pieces are not trimmed, so "A, B" passes " B" with its leading space.
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }
                // The query runs against the database only here; mapping then works on the loaded
                // list.
                var results = await query.ToListAsync();

                return _mapper.Map<IEnumerable<QuestionAnswerModel>>(results);
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown with throw, which keeps the original stack
                // trace for the caller.
                await StaticLog.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the paged items asynchronous.
        /// </summary>
        /// <param name="filterList">The filter list.</param>
        /// <param name="includeProperties">The include properties.</param>
        /// <param name="page">The page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns></returns>
        public async Task<PagedResults<QuestionAnswerModel>> GetPagedItemsAsync(List<Expression<Func<QuestionAnswerN, bool>>>? filterList = null, string includeProperties = "", int page = 1, int pageSize = 6)
        {
            // await using disposes the context asynchronously when the method ends.
            await using var context = DbContextFactory.NewContext<VGContext>(300);
            IQueryable<QuestionAnswerN> query = context.QuestionAnswerNs;
            if (filterList != null && filterList.Count > 0)
            {
                // Same effect as the foreach loops in GetAsync: each filter is chained with Where.
                query = filterList.Aggregate(query, (current, filter) => current.Where(filter));
            }
            if (!string.IsNullOrEmpty(includeProperties))
            {
                query = includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Aggregate(query, (current, includeProperty) => current.Include(includeProperty));
            }

            // Rows are sorted by Sequence descending, then skip (page - 1) * pageSize and take
            // pageSize; for page 3 with pageSize 6 that skips 12 and returns rows 13 to 18.
            // ProjectTo builds the mapping into the SQL select, so only the model's columns are
            // read.
            var results = await query
                            .OrderByDescending(a => a.Sequence)
                            .Skip((page - 1) * pageSize)
                            .Take(pageSize)
                            .ProjectTo<QuestionAnswerModel>(_mapper.ConfigurationProvider)
                            .ToListAsync();

            // TotalCount runs a separate synchronous count on query, which holds the filters but
            // not Skip or Take, so it counts every matching row. With 20 matches, page 4 of size 6
            // returns 2 results and a TotalCount of 20.
            return new PagedResults<QuestionAnswerModel>
            {
                PageSize = pageSize,
                Results = results,
                Page = page,
                TotalCount = query.Count()
            };
        }

        /// <summary>
        /// Gets the by i d asynchronous.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public async Task<QuestionAnswerModel> GetByIDAsync(int id)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            // Matches on the QAK key; FirstOrDefaultAsync yields null when no row has this key,
            // and that null goes to the mapper.
            var retval = await context.QuestionAnswerNs
                                .Where(x => x.QAK == id)
                                .FirstOrDefaultAsync();

            return _mapper.Map<QuestionAnswerN,QuestionAnswerModel>(retval);
        }

        /// <summary>
        /// Upserts the specified entity to upsert.
        /// </summary>
        /// <param name="entityToUpsert">The entity to upsert.</param>
        public void Upsert(QuestionAnswerModel entityToUpsert) =>
            Task.Run(async () => await UpsertAsync(entityToUpsert)).GetAwaiter().GetResult();

        /// <summary>
        /// Upserts the asynchronous.
        /// </summary>
        /// <param name="entityToUpsert">The entity to upsert.</param>
        public async Task UpsertAsync(QuestionAnswerModel entityToUpsert)
        {
            // One context serves both the insert pass and, through the recursive call, a second
            // context serves the update pass.
            using var context = DbContextFactory.NewContext<VGContext>(300);
                // The tag link collection is loaded with the row. A model whose QAK matches no
                // row, such as a new model with QAK 0, takes the insert branch.
                var objToUpsert = await context.QuestionAnswerNs
                                    .Include("QuestionAnswerTagQuestionAnswerRs")
                                    .FirstOrDefaultAsync(x => x.QAK == entityToUpsert.QAK);

                if (objToUpsert == null)
                {

                    // Tags and languages are set aside and nulled so the mapped entity holds only
                    // the parent row; the children need the generated key and are saved on the
                    // second pass.
                    var saveTags = entityToUpsert.QuestionAnswerTagLinks;
                    entityToUpsert.QuestionAnswerTagLinks = null;

                    var saveLanguages = entityToUpsert.Languages;
                    entityToUpsert.Languages = null;

                    objToUpsert = _mapper.Map<QuestionAnswerModel, QuestionAnswerN>(entityToUpsert);

                    context.QuestionAnswerNs.Add(objToUpsert);

                    // Saving here makes the database generate the QAK key for the new row.
                    await context.SaveChangesAsync();

                    // The key is copied back into the caller's model so the recursive call below
                    // finds the row and takes the update branch.
                    entityToUpsert.QAK = objToUpsert.QAK;

                    // give the new row the next sequence number
                    FormattableString sql = $@"UPDATE QuestionAnswerN SET sequence = (select max(sequence)+1 from QuestionAnswerN) where qak = {objToUpsert.QAK}";
                    // The new row gets one more than the largest Sequence in the table, counting
                    // itself, so it sorts first in the descending Get queries; if the maximum is
                    // 41, the new row gets 42.
                    await context.Database.ExecuteSqlInterpolatedAsync(sql);

                    // Languages and each language's two translation data objects are dereferenced
                    // below, so they must be non-null when a new record is inserted.
                    entityToUpsert.Languages = saveLanguages;

                    foreach (var language in entityToUpsert.Languages)
                    {
                        language.QAK = objToUpsert.QAK;
                        // The translation data rows are stamped with the question-answer key in
                        // ObjectIntK, the column the delete method uses to remove them.
                        language.TranslationQuestionData.ObjectIntK = objToUpsert.QAK;
                        language.TranslationAnswerData.ObjectIntK = objToUpsert.QAK;
                    }
                    entityToUpsert.QuestionAnswerTagLinks = saveTags;
                    // Tag links must be non-null too; each gets the new QAK so it points at the
                    // inserted row.
                    foreach (var tagLink in entityToUpsert.QuestionAnswerTagLinks)
                    {
                        tagLink.QAK = objToUpsert.QAK;
                    }
                    // Second pass: the row now exists, so this call maps the restored children
                    // onto it and saves them. The return keeps the outer call from going on with
                    // the model.
                    await this.UpsertAsync(entityToUpsert);
                    return;
                }
                else
                {
                    // A null Sequence keeps the stored value, so the number set by the SQL above
                    // is not replaced with null on the second pass.
                    if (entityToUpsert.Sequence == null)
                    {
                        entityToUpsert.Sequence = objToUpsert.Sequence; 
                    }

                        // Maps the specified update and target
                        _mapper.Map<QuestionAnswerModel, QuestionAnswerN>(entityToUpsert, objToUpsert);

                    // Update marks the entity, and the graph reachable from it, for saving.
                    context.QuestionAnswerNs.Update(objToUpsert);
                    // The save and the key copy-back run only when the entry is not in the Deleted
                    // state.
                    if (context.Entry(objToUpsert).State != EntityState.Deleted)
                    {

                        await context.SaveChangesAsync();


                        // need this if it was new content, need to set the foreign keys
                        entityToUpsert.QAK = objToUpsert.QAK;
                        // For each language in the model, the saved language row with the same
                        // CultureInfoK is looked up and its generated keys are written back to the
                        // model. First throws InvalidOperationException if no saved row has that
                        // culture.
                        foreach (var language in entityToUpsert.Languages)
                        {
                            var languageTable = objToUpsert.QuestionAnswerLs.First(x => x.CultureInfoK == language.CultureInfoK);
                            language.QATranslationK = languageTable.QATranslationK;
                            // The answer text's key comes from the TranslationDataT navigation and
                            // the question text's key from TranslationDataTNavigation.
                            language.TranslationAnswerData.TranslationDataK = languageTable.TranslationDataT.TranslationDataK;
                            language.TranslationQuestionData.TranslationDataK = languageTable.TranslationDataTNavigation.TranslationDataK;
                        }
                    }
                }
        }

        /// <summary>
        /// Deletes the asynchronous.
        /// </summary>
        /// <param name="entityToDelete">The entity to delete.</param>
        public async Task DeleteAsync(QuestionAnswerModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            // Find looks the row up by key; it returns null when no row has this QAK, and that
            // null goes to Remove.
            var objToDelete = context.QuestionAnswerNs.Find(entityToDelete.QAK);
            context.QuestionAnswerNs.Remove(objToDelete);
            await context.SaveChangesAsync();
            // After the row is gone, raw SQL removes TranslationDataT rows with TranslatableTableK
            // 170 whose ObjectIntK is this record's key, the value set on the language data during
            // insert. The interpolated value becomes a SQL parameter.
            FormattableString sql = $"DELETE TranslationDataT WHERE TranslatableTableK=170 and ObjectIntK={objToDelete.QAK}";
            await context.Database.ExecuteSqlInterpolatedAsync(sql);
        }

        #region QuestionAnswerTag Table Methods
        /// <summary>
        /// Gets the specified filter list.
        /// </summary>
        /// <param name="filterList">The filter list.</param>
        /// <param name="includeProperties">The include properties.</param>
        /// <returns></returns>
        public IEnumerable<QuestionAnswerTagModel> Get(List<Expression<Func<QuestionAnswerTagT, bool>>>? filterList = null, string includeProperties = "") =>
            Task.Run(async () => await this.GetAsync(filterList, includeProperties)).Result;

        /// <summary>
        /// Gets the specified filter list.
        /// </summary>
        /// <param name="filterList">The filter list.</param>
        /// <param name="includeProperties">The include properties.</param>
        /// <returns></returns>
        public async Task<IEnumerable<QuestionAnswerTagModel>> GetAsync(List<Expression<Func<QuestionAnswerTagT, bool>>>? filterList = null, string includeProperties = "")
        {
            // Unlike the question-answer query, no ordering is applied and no exception is logged
            // here.
            using var context = DbContextFactory.NewContext<VGContext>(300);
            IQueryable<QuestionAnswerTagT> query = context.QuestionAnswerTagTs;
            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }
            }
            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }
            // Filters and include paths are applied as in the question-answer GetAsync, and the
            // query runs here.
            var results = await query.ToListAsync();

            return _mapper.Map<IEnumerable<QuestionAnswerTagModel>>(results);
        }

        /// <summary>
        /// Upserts the specified entity to upsert.
        /// </summary>
        /// <param name="entityToUpsert">The entity to upsert.</param>
        public void Upsert(QuestionAnswerTagModel entityToUpsert) =>
            Task.Run(async () => await UpsertAsync(entityToUpsert)).GetAwaiter().GetResult();

        /// <summary>
        /// Upserts the asynchronous.
        /// </summary>
        /// <param name="entityToUpsert">The entity to upsert.</param>
        public async Task UpsertAsync(QuestionAnswerTagModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            try
            {
                // SingleOrDefaultAsync throws if more than one tag has this key and returns null
                // when none does, which selects the insert branch.
                var itemToUpsert = await context.QuestionAnswerTagTs
                                    .Where(x => x.QuestionAnswerTagK == entityToUpsert.QuestionAnswerTagK)
                                    .SingleOrDefaultAsync();

                if (itemToUpsert == null)
                {

                    // Languages are set aside and nulled so the first save inserts only the tag
                    // row; they must be non-null for the loop below.
                    var saveLanguages = entityToUpsert.Languages;
                    entityToUpsert.Languages = null;

                    itemToUpsert = _mapper.Map<QuestionAnswerTagModel, QuestionAnswerTagT>(entityToUpsert);

                    context.QuestionAnswerTagTs.Add(itemToUpsert);
                    // Saving generates QuestionAnswerTagK, which is copied into the model and into
                    // each language and its TranslationTextData.
                    await context.SaveChangesAsync();
                    entityToUpsert.QuestionAnswerTagK = itemToUpsert.QuestionAnswerTagK;
                    entityToUpsert.Languages = saveLanguages;
                    foreach (var language in entityToUpsert.Languages)
                    {
                        language.QuestionAnswerTagK = itemToUpsert.QuestionAnswerTagK;
                        language.TranslationTextData.ObjectIntK = itemToUpsert.QuestionAnswerTagK;
                    }
                    // Second pass: the tag now exists, so this call updates it and saves its
                    // languages; the return skips the save below for this outer call.
                    await this.UpsertAsync(entityToUpsert);
                    return;
                }
                else
                {
                    // Maps the specified update and target
                    _mapper.Map<QuestionAnswerTagModel, QuestionAnswerTagT>(entityToUpsert, itemToUpsert);

                    context.QuestionAnswerTagTs.Update(itemToUpsert);
                }
                // Only the update branch reaches this point, because the insert branch returns
                // after its recursive call.
                if (context.Entry(itemToUpsert).State != EntityState.Deleted)
                {
                    await context.SaveChangesAsync();
                    entityToUpsert.QuestionAnswerTagK = itemToUpsert.QuestionAnswerTagK;
                    foreach (var language in entityToUpsert.Languages)
                    {
                        // Looks up the saved language row with the same culture and copies its
                        // generated keys back to the model; First throws if none matches.
                        var languageTable = itemToUpsert.QuestionAnswerTagLs.First(x => x.CultureInfoK == language.CultureInfoK);
                        language.QuestionAnswerTagTranslationK = languageTable.QuestionAnswerTagTranslationK;
                        language.TranslationTextData.TranslationDataK = languageTable.TranslationDataT.TranslationDataK;

                    }
                }
            }
            catch (Exception ex)
            {
                await StaticLog.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes the asynchronous.
        /// </summary>
        /// <param name="entityToDelete">The entity to delete.</param>
        public async Task DeleteAsync(QuestionAnswerTagModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            var item = await context.QuestionAnswerTagTs
                                    .Where(x => x.QuestionAnswerTagK == entityToDelete.QuestionAnswerTagK)
                                    .SingleOrDefaultAsync();
            // An unknown key is ignored: nothing is removed and no SQL runs.
            if (item != null)
            {
                context.QuestionAnswerTagTs.Remove(item);
                await context.SaveChangesAsync();
                // Removes TranslationDataT rows with TranslatableTableK 180 whose ObjectIntK is
                // the tag key, the value given to TranslationTextData during insert.
                FormattableString sql = $"DELETE TranslationDataT WHERE TranslatableTableK=180 and ObjectIntK={entityToDelete.QuestionAnswerTagK}";
                await context.Database.ExecuteSqlInterpolatedAsync(sql);
            }
        }
        #endregion
        #region QuestionAnswerL
        /// <summary>
        /// Gets the specified filter list.
        /// </summary>
        /// <param name="filterList">The filter list.</param>
        /// <param name="includeProperties">The include properties.</param>
        /// <returns></returns>
        public async Task<IEnumerable<QuestionAnswerLanguageModel>> GetAsync(List<Expression<Func<QuestionAnswerL, bool>>>? filterList = null, string includeProperties = "")
        {
            // Same filter and include handling as the other GetAsync overloads, with no ordering
            // applied.
            using var context = DbContextFactory.NewContext<VGContext>(300);
            IQueryable<QuestionAnswerL> query = context.QuestionAnswerLs;
            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }
            }
            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }
            var results = await query.ToListAsync();

            return _mapper.Map<IEnumerable<QuestionAnswerLanguageModel>>(results);
        }

        /// <summary>
        /// Upserts the asynchronous.
        /// </summary>
        /// <param name="entityToUpsert">The entity to upsert.</param>
        public async Task UpsertAsync(QuestionAnswerLanguageModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            // A language row is matched only by QATranslationK; a model whose key matches nothing
            // is inserted as a new row.
            var itemToUpsert = await context.QuestionAnswerLs
                                    .FirstOrDefaultAsync(x => x.QATranslationK == entityToUpsert.QATranslationK);
            if (itemToUpsert == null)
            {
                // Unlike the other upserts, this one has no child collections to set aside, so one
                // pass does the insert.
                itemToUpsert = _mapper.Map<QuestionAnswerLanguageModel, QuestionAnswerL>(entityToUpsert);
                context.QuestionAnswerLs.Add(itemToUpsert);
            }
            else
            {
                _mapper.Map<QuestionAnswerLanguageModel, QuestionAnswerL>(entityToUpsert, itemToUpsert);
                context.QuestionAnswerLs.Update(itemToUpsert);
            }
            // Saving and the key copy-back run only when the entry is not in the Deleted state;
            // after Add or Update it is Added or Modified.
            if (context.Entry(itemToUpsert).State != EntityState.Deleted)
            {
                await context.SaveChangesAsync();
                // The generated or existing key is written back so the caller's model identifies
                // the saved row.
                entityToUpsert.QATranslationK = itemToUpsert.QATranslationK;
            }
        }

    }
    #endregion
}
