/*
 * Reads and writes ballot measures and their related rows through Entity Framework Core, and uses
 * AutoMapper to convert between database entities and models. The related rows are language rows,
 * notes and note languages, endorser links, info types and their languages, and note types. Every
 * method opens its own VGContext from DbContextFactory and disposes it on return, so no tracked
 * entity is shared between calls. Reads build a query from an optional filter and a
 * comma-separated list of navigation paths to include, run it, and map the result list to models.
 * Upserts find the row by key, either map the model onto it or add a new row, save, and copy
 * generated keys back into the caller's model. New ballot measures and notes are saved in two
 * passes: first the parent row without its languages, then a second call that saves the languages
 * under the new key.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Holds no database state between calls apart from the mapper; each method creates and
    /// disposes its own context.
    /// </summary>
    public class BallotMeasureRepository : IBallotMeasureRepository
    {
        /// <summary>
        /// AutoMapper instance used for every conversion, both entity-to-model on reads and
        /// model-onto-entity in the update branches.
        /// </summary>
        private readonly IMapper _mapper;

        public BallotMeasureRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public async Task<IEnumerable<BallotMeasureModel>> GetAsync(Expression<Func<BallotMeasureT, bool>> filter = null, string includeProperties = "")
        {
            // The context lives until the method returns, and ToListAsync runs the query before
            // that, so no deferred query outlives the disposed context.
            using var context = DbContextFactory.NewContext<VGContext>();
            try
            {
                IQueryable<BallotMeasureT> query = context.BallotMeasureTs;
                if (filter != null)
                {
                    query = query.Where(filter);
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    // Each comma-separated entry is passed to the string overload of Include
                    // exactly as written, with no trimming. For example, "A,,B.C" yields
                    // Include("A") and Include("B.C"), because the empty entry is dropped.
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                // Read without tracking, because the entities are only mapped to models and never
                // saved through this context.
                var retList = await query.AsNoTracking()
                    .ToListAsync();

                var ret = _mapper.Map<List<BallotMeasureT>, IEnumerable<BallotMeasureModel>>(retList);
                return ret;
            }
            catch (Exception ex)
            {

                // Logged and then rethrown with a bare throw, so the caller still receives the
                // original exception and its stack trace.
                await StaticLog.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Reuses GetAsync with a key filter; returns null when no row has that key, since
        /// FirstOrDefault on an empty result yields the default.
        /// </summary>
        public async Task<BallotMeasureModel> GetByIDAsync(int ID, string includeProperties = "")
        {
            Expression<Func<BallotMeasureT, bool>> filter = x => x.BallotMeasureK == ID;
            var retList = await GetAsync(filter, includeProperties);
            return retList?.FirstOrDefault();
        }

        /// <summary>
        /// Insert and update share one path: UpsertAsync chooses by whether a row with the model's
        /// BallotMeasureK already exists, not by which of these two methods was called.
        /// </summary>
        public async Task InsertAsync(BallotMeasureModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }

        public async Task UpdateAsync(BallotMeasureModel entityToUpdate)
        {
            await UpsertAsync(entityToUpdate);
        }

        /// <summary>
        /// Existing rows are updated in place. New rows are inserted bare, and then the method
        /// calls itself so the update branch saves the languages and copies their keys back.
        /// </summary>
        public async Task UpsertAsync(BallotMeasureModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            BallotMeasureT objToUpsert = null;

            // A null result sends control to the insert branch below; SingleOrDefaultAsync throws
            // if more than one row has the key.
            objToUpsert = await context.BallotMeasureTs.SingleOrDefaultAsync(x => x.BallotMeasureK == entityToUpsert.BallotMeasureK);
            if (objToUpsert == null)
            {
                // The languages are set aside and cleared so the mapping has none to copy into the
                // new entity. The parent must be saved first so its generated key exists before
                // the language rows and translation data can refer to it.
                var saveLanguages = entityToUpsert.Languages;
                entityToUpsert.Languages = null;

                objToUpsert = _mapper.Map<BallotMeasureModel, BallotMeasureT>(entityToUpsert);
                context.BallotMeasureTs.Add(objToUpsert);

                // Saving fills in the row's key. That key is copied into the caller's model so the
                // second pass below finds this row.
                await context.SaveChangesAsync();
                entityToUpsert.BallotMeasureK = objToUpsert.BallotMeasureK;
                // Languages must be non-null at this point, and so must each language's seven
                // translation data objects, or the loop throws.
                entityToUpsert.Languages = saveLanguages;
                foreach (var language in entityToUpsert.Languages)
                {
                    // Every language and all seven of its translation data objects receive the new
                    // key. For example, if the insert produced key 42, BallotMeasureK and every
                    // ObjectIntK become 42.
                    language.BallotMeasureK = objToUpsert.BallotMeasureK;
                    language.TranslationAlertData.ObjectIntK = objToUpsert.BallotMeasureK;
                    language.TranslationTermForAcceptData.ObjectIntK = objToUpsert.BallotMeasureK;
                    language.TranslationTermForRejectData.ObjectIntK = objToUpsert.BallotMeasureK;
                    language.TranslationWhatItMeansData.ObjectIntK = objToUpsert.BallotMeasureK;
                    language.TranslationWhatItMeansAcceptData.ObjectIntK = objToUpsert.BallotMeasureK;
                    language.TranslationWhatItMeansRejectData.ObjectIntK = objToUpsert.BallotMeasureK;
                    language.TranslationBallotLanguageData.ObjectIntK = objToUpsert.BallotMeasureK;

                }

                // Second pass: the recursive call opens a fresh context and finds the row just
                // inserted. It then takes the update branch, where the mapping includes the
                // restored languages and their keys are copied back.
                await UpsertAsync(entityToUpsert);

                // Returns here because the second pass has already saved everything; this context
                // has nothing left to do.
                return;
            }

            try
            {
                // Maps the model onto the entity loaded above, so the row's values now come from
                // the model; Update then marks the entity for saving.
                _mapper.Map(entityToUpsert, objToUpsert);
                context.BallotMeasureTs.Update(objToUpsert);

                if (context.Entry(objToUpsert).State != EntityState.Unchanged)
                {
                    await context.SaveChangesAsync();
                    entityToUpsert.BallotMeasureK = objToUpsert.BallotMeasureK;

                    // Each model language is matched to the saved language row with the same
                    // CultureInfoK, which supplies the language key and its translation data keys.
                    // First throws if no saved row has that culture.
                    foreach (var language in entityToUpsert.Languages)
                    {
                        var savedLanguage = objToUpsert.BallotMeasureLs.First(x => x.CultureInfoK == language.CultureInfoK);

                        language.BallotMeasureLanguageK = savedLanguage.BallotMeasureLanguageK;
                        // The navigation properties pair with the model properties in a fixed
                        // order that is not numeric. TranslationDataT goes to the alert and
                        // TranslationDataTNavigation to the ballot language. T1 and T2 go to the
                        // accept and reject terms. T4 goes to the meaning, T3 to its accept text
                        // and T5 to its reject text. Changing one side requires changing the
                        // other.
                        language.TranslationAlertData.TranslationDataK = savedLanguage.TranslationDataT.TranslationDataK;
                        language.TranslationBallotLanguageData.TranslationDataK = savedLanguage.TranslationDataTNavigation.TranslationDataK;
                        language.TranslationTermForAcceptData.TranslationDataK = savedLanguage.TranslationDataT1.TranslationDataK;
                        language.TranslationTermForRejectData.TranslationDataK = savedLanguage.TranslationDataT2.TranslationDataK;
                        language.TranslationWhatItMeansData.TranslationDataK = savedLanguage.TranslationDataT4.TranslationDataK;
                        language.TranslationWhatItMeansAcceptData.TranslationDataK = savedLanguage.TranslationDataT3.TranslationDataK;
                        language.TranslationWhatItMeansRejectData.TranslationDataK = savedLanguage.TranslationDataT5.TranslationDataK;
                    }

                }


            }
            catch (Exception ex)
            {
                // Only failures in the update branch are logged here; failures in the insert
                // branch above reach the caller without this log.
                await StaticLog.LogException(ex);
                throw;
            }

        }


        /// <summary>
        /// Removes the ballot measure row by key and then its translation rows. When no row has the
        /// key, nothing is deleted and no SQL runs.
        /// </summary>
        public async Task DeleteAsync(int ID)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            // Find returns the tracked entity or null; it runs synchronously, as does SaveChanges
            // below.
            var itemToDelete = context.BallotMeasureTs.Find(ID);
            if (itemToDelete != null)
            {
                context.BallotMeasureTs.Remove(itemToDelete);
                // The parent delete is saved before the raw statement, so if SaveChanges throws,
                // the translation rows are left in place.
                context.SaveChanges();

                // clean up translation data outside of the context so that it doesn't trigger RB, etc.
                var sql = $"DELETE TranslationDataT WHERE TranslatableTableK={70} and ObjectIntK={ID}";

                // The statement goes straight to the database and bypasses the change tracker. The
                // values are formatted into the SQL text, so ID 42 gives ObjectIntK=42.
                await context.Database.ExecuteSqlRawAsync(sql);

            }
        }

        /// <summary>
        /// Deletes by the model's key only; every other value in the model is ignored.
        /// </summary>
        public async Task DeleteAsync(BallotMeasureModel entityToDelete)
        {
            await DeleteAsync(entityToDelete.BallotMeasureK);
        }

        /// <summary>
        /// Lists ballot measures for an endorser search. It eager-loads endorser links, language
        /// rows with their translation data, and the office with its election, then narrows by the
        /// criteria and sorts the results.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureModel>> GetBallotMeasureForEndorserAsync(
            EndorserSearchCriteria searchCriteria,
            EndorserBallotMeasureModel endorser)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            // The filtered includes compare CultureInfoK with en-US after lowering both sides, so
            // the match ignores case.
            IQueryable<BallotMeasureT> query = context.BallotMeasureTs
                .Include(x => x.BallotMeasureEndorserRs)
                .Include(x => x.BallotMeasureLs)
                .ThenInclude(x => x.TranslationDataT)
                .Include(x => x.BallotMeasureLs.Where(l => l.CultureInfoK.ToLower() == "en-US".ToLower()))
                .ThenInclude(x => x.TranslationDataT1)
                .Include(x => x.BallotMeasureLs.Where(l => l.CultureInfoK.ToLower() == "en-US".ToLower()))
                .ThenInclude(x => x.TranslationDataT2)
                .Include(x => x.BallotMeasureLs.Where(l => l.CultureInfoK.ToLower() == "en-US".ToLower()))
                .ThenInclude(x => x.TranslationDataT3)
                .Include(x => x.BallotMeasureLs.Where(l => l.CultureInfoK.ToLower() == "en-US".ToLower()))
                .ThenInclude(x => x.TranslationDataT4)
                .Include(x => x.BallotMeasureLs.Where(l => l.CultureInfoK.ToLower() == "en-US".ToLower()))
                .ThenInclude(x => x.TranslationDataT5)
                .Include(x => x.BallotMeasureLs.Where(l => l.CultureInfoK.ToLower() == "en-US".ToLower()))
                .ThenInclude(x => x.TranslationDataTNavigation)
                .Include(x => x.OfficeKNavigation)
                .ThenInclude(x => x.ElecKNavigation);

            // The endorsement status matters only when this flag is set. Otherwise measures are
            // returned whether or not the endorser has a link to them.
            if (searchCriteria.ShowBallotMeasureEndorsementsOnly)
            {
                // This is an exact, case-sensitive comparison. "true" keeps measures the endorser
                // supports and "false" those it opposes. Any other value, including "True" or
                // null, keeps measures with any link to this endorser.
                if (searchCriteria.EndorsementStatus == "true")
                {
                    query = query.Where(x => x.BallotMeasureEndorserRs.Any(s =>
                                        s.EndorserK == endorser.EndorserK
                                        &&
                                        s.IsFor == true));
                }
                else if (searchCriteria.EndorsementStatus == "false")
                {
                    query = query.Where(x => x.BallotMeasureEndorserRs.Any(s =>
                                       s.EndorserK == endorser.EndorserK
                                       &&
                                       s.IsFor == false));

                }
                else
                {
                    query = query.Where(x => x.BallotMeasureEndorserRs.Any(s => s.EndorserK == endorser.EndorserK));

                }
            }

            // The state filter applies only to values longer than one character, so "CA" filters
            // while "" or a single letter does not. StateK must not be null, because its Length is
            // read.
            if (searchCriteria.StateK.Length > 1)
            {
                query = query.Where(x => x.OfficeKNavigation.ElecKNavigation.StateK == searchCriteria.StateK);
            }

            // An ElecK of 0 or less means no election filter is applied.
            if (searchCriteria.ElecK > 0)
            {
                query = query.Where(x => x.OfficeKNavigation.ElecK == searchCriteria.ElecK);
            }

            // Matches a substring of the TranslationDataT2 value on each measure's first language
            // row. As with StateK, values of one character or fewer are ignored, and SearchName
            // must not be null.
            if (searchCriteria.SearchName.Length > 1)
            {
                query = query.Where(x => x.BallotMeasureLs.FirstOrDefault().TranslationDataT2.Value.Contains(searchCriteria.SearchName));
            }


            // Sorted by the election's state and then by office type; measures that share both
            // values have no further defined order.
            var retList = await query.AsNoTracking()
                .OrderBy(x => x.OfficeKNavigation.ElecKNavigation.StateK)
                .ThenBy(x => x.OfficeKNavigation.OfficeTypeK)
                .ToListAsync();

            var ret = _mapper.Map<List<BallotMeasureT>, IEnumerable<BallotMeasureModel>>(retList);
            return ret;

        }

        /// <summary>
        /// Each filter in the list is added with its own Where, so all must hold, and a null or
        /// empty list returns every language row. This query does not call AsNoTracking and has no
        /// logging wrapper.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureLanguageModel>> GetAsync(List<Expression<Func<BallotMeasureL, bool>>> filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<BallotMeasureL> query = context.BallotMeasureLs;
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


            var retList = await query.ToListAsync();
            var ret = _mapper.Map<List<BallotMeasureL>, IEnumerable<BallotMeasureLanguageModel>>(retList);
            return ret;

        }

        /// <summary>
        /// Keyed on BallotMeasureLanguageK: an existing row is updated from the model, otherwise a
        /// new row is added.
        /// </summary>
        public async Task UpsertAsync(BallotMeasureLanguageModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            BallotMeasureL objToUpsert = null;

            objToUpsert = await context.BallotMeasureLs.SingleOrDefaultAsync(x => x.BallotMeasureLanguageK == entityToUpsert.BallotMeasureLanguageK);
            if (objToUpsert != null)
            {
                _mapper.Map(entityToUpsert, objToUpsert);
                context.BallotMeasureLs.Update(objToUpsert);
            }
            else
            {
                objToUpsert = _mapper.Map<BallotMeasureLanguageModel, BallotMeasureL>(entityToUpsert);
                context.BallotMeasureLs.Add(objToUpsert);
            }
            // Saves only when the entry is not Unchanged, then copies the key back so the caller's
            // model matches the stored row; save failures are logged and rethrown.
            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try

                {
                    await context.SaveChangesAsync();
                    entityToUpsert.BallotMeasureLanguageK = objToUpsert.BallotMeasureLanguageK;

                }
                catch (Exception ex)
                {
                    await StaticLog.LogException(ex);
                    throw;
                }
            }

        }

        /// <summary>
        /// Note lookup by key through GetBallotMeasureNotesAsync; returns null when no note
        /// matches.
        /// </summary>
        public async Task<BallotMeasureNoteModel> GetBallotMeasureNoteByIDAsync(int ID, string includeProperties = "")
        {
            Expression<Func<BallotMeasureNoteT, bool>> filter = x => x.BallotMeasureNoteK == ID;
            var retList = await GetBallotMeasureNotesAsync(filter, includeProperties);
            return retList?.FirstOrDefault();
        }

        /// <summary>
        /// Same query pattern as GetAsync for ballot measures, applied to note rows, but without
        /// the logging wrapper.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureNoteModel>> GetBallotMeasureNotesAsync(
            Expression<Func<BallotMeasureNoteT, bool>> filter = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<BallotMeasureNoteT> query = context.BallotMeasureNoteTs;
            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var retList = await query.AsNoTracking()
                .ToListAsync();

            var ret = _mapper.Map<List<BallotMeasureNoteT>, IEnumerable<BallotMeasureNoteModel>>(retList);
            return ret;

        }

        /// <summary>
        /// Restricts to notes of the given ballot measure first; the optional filter is added on
        /// top, so both conditions must hold.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureNoteModel>> GetBallotMeasureNotesForBallotMeasureAsync(
            BallotMeasureModel entity,
            Expression<Func<BallotMeasureNoteT, bool>> filter = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<BallotMeasureNoteT> query = context.BallotMeasureNoteTs
                .Where(x => x.BallotMeasureK == entity.BallotMeasureK);

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var retList = await query.AsNoTracking()
                .ToListAsync();

            var ret = _mapper.Map<List<BallotMeasureNoteT>, IEnumerable<BallotMeasureNoteModel>>(retList);
            return ret;

        }

        /// <summary>
        /// Uses the same two-pass save as the ballot measure upsert, with one translation per
        /// language instead of seven. Unlike that method, neither branch logs failures.
        /// </summary>
        public async Task UpsertAsync(BallotMeasureNoteModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            BallotMeasureNoteT objToUpsert = null;

            objToUpsert = await context.BallotMeasureNoteTs
                .Where(x => x.BallotMeasureNoteK == entityToUpsert.BallotMeasureNoteK).SingleOrDefaultAsync();
            if (objToUpsert == null)
            {
                var saveLanguages = entityToUpsert.Languages;
                entityToUpsert.Languages = null;

                objToUpsert = _mapper.Map<BallotMeasureNoteModel, BallotMeasureNoteT>(entityToUpsert);
                context.BallotMeasureNoteTs.Add(objToUpsert);

                await context.SaveChangesAsync();
                entityToUpsert.BallotMeasureNoteK = objToUpsert.BallotMeasureNoteK;
                entityToUpsert.Languages = saveLanguages;
                // Languages and each language's TranslationNoteData must be non-null here, or the
                // loop throws.
                foreach (var language in entityToUpsert.Languages)
                {
                    language.BallotMeasureNoteK = objToUpsert.BallotMeasureNoteK;
                    language.TranslationNoteData.ObjectIntK = objToUpsert.BallotMeasureNoteK;
                }

                // The second pass finds the note just inserted and saves the languages through the
                // update branch below.
                await UpsertAsync(entityToUpsert);

                return;
            }

            _mapper.Map(entityToUpsert, objToUpsert);
            context.BallotMeasureNoteTs.Update(objToUpsert);

            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                entityToUpsert.BallotMeasureNoteK = objToUpsert.BallotMeasureNoteK;

                // Each model language is matched to a saved note language by CultureInfoK, and
                // First throws when a culture has no saved row. The single TranslationDataT key
                // goes into TranslationNoteData.
                foreach (var language in entityToUpsert.Languages)
                {
                    var savedLanguage = objToUpsert.BallotMeasureNoteLs.First(x => x.CultureInfoK == language.CultureInfoK);

                    language.BallotMeasureNoteLanguageK = savedLanguage.BallotMeasureNoteLanguageK;
                    language.TranslationNoteData.TranslationDataK = savedLanguage.TranslationDataT.TranslationDataK;

                }

            }

        }

        /// <summary>
        /// Follows the same order as the ballot measure delete: the note row first, then its
        /// translation rows. Those rows are the ones whose ObjectIntK is the note key and whose
        /// TranslatableTableK matches this statement's constant, which differs from the one used
        /// for ballot measures.
        /// </summary>
        public async Task DeleteAsync(BallotMeasureNoteModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            var itemToDelete = await context.BallotMeasureNoteTs
                .Where(x => x.BallotMeasureNoteK == entityToDelete.BallotMeasureNoteK).SingleOrDefaultAsync();
            if (itemToDelete != null)
            {
                context.BallotMeasureNoteTs.Remove(itemToDelete);
                context.SaveChanges();

                // clean up translation data outside of the context so that it doesn't trigger RB, etc.
                var sql = $"DELETE TranslationDataT WHERE TranslatableTableK={60} and ObjectIntK={entityToDelete.BallotMeasureNoteK}";

                await context.Database.ExecuteSqlRawAsync(sql);

            }

        }



        /// <summary>
        /// Note language query; list filters combine so that all must hold, and a null or empty
        /// list returns every row.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureNoteLanguageModel>> GetAsync(List<Expression<Func<BallotMeasureNoteL, bool>>> filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<BallotMeasureNoteL> query = context.BallotMeasureNoteLs;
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

            var retList = await query.ToListAsync();
            var ret = _mapper.Map<List<BallotMeasureNoteL>, IEnumerable<BallotMeasureNoteLanguageModel>>(retList);
            return ret;


        }

        /// <summary>
        /// Keyed on BallotMeasureNoteLanguageK, with the same update-or-add, save-when-changed, key
        /// copy-back and log-and-rethrow steps as the ballot measure language upsert.
        /// </summary>
        public async Task UpsertAsync(BallotMeasureNoteLanguageModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            BallotMeasureNoteL objToUpsert = null;

            objToUpsert = await context.BallotMeasureNoteLs.SingleOrDefaultAsync(x => x.BallotMeasureNoteLanguageK == entityToUpsert.BallotMeasureNoteLanguageK);
            if (objToUpsert != null)
            {
                _mapper.Map(entityToUpsert, objToUpsert);
                context.BallotMeasureNoteLs.Update(objToUpsert);
            }
            else
            {
                objToUpsert = _mapper.Map<BallotMeasureNoteLanguageModel, BallotMeasureNoteL>(entityToUpsert);
                context.BallotMeasureNoteLs.Add(objToUpsert);
            }
            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try

                {
                    await context.SaveChangesAsync();
                    entityToUpsert.BallotMeasureNoteLanguageK = objToUpsert.BallotMeasureNoteLanguageK;

                }
                catch (Exception ex)
                {
                    await StaticLog.LogException(ex);
                    throw;
                }
            }

        }

        /// <summary>
        /// Endorser link query with an optional filter and include list, read without tracking.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureEndorserModel>> GetBallotMeasureEndorsersAsync(
            Expression<Func<BallotMeasureEndorserR, bool>> filter = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<BallotMeasureEndorserR> query = context.BallotMeasureEndorserRs;
            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var retList = await query.AsNoTracking()
                .ToListAsync();

            var ret = _mapper.Map<List<BallotMeasureEndorserR>, IEnumerable<BallotMeasureEndorserModel>>(retList);
            return ret;
        }
        /// <summary>
        /// Delegates to the key overload using the model's BallotMeasureK.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureEndorserModel>> GetBallotMeasureEndorsersForBallotMeasureAsync(
            BallotMeasureModel entity,
            Expression<Func<BallotMeasureEndorserR, bool>> filter = null,
            string includeProperties = "")
        {
            return await GetBallotMeasureEndorsersForBallotMeasureAsync(entity.BallotMeasureK, filter, includeProperties);
        }
        /// <summary>
        /// Restricts to the links of one ballot measure before the optional filter, so both
        /// conditions must hold.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureEndorserModel>> GetBallotMeasureEndorsersForBallotMeasureAsync(
            int ballotMeasureK,
            Expression<Func<BallotMeasureEndorserR, bool>> filter = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<BallotMeasureEndorserR> query = context.BallotMeasureEndorserRs
                .Where(x => x.BallotMeasureK == ballotMeasureK)
                ;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var retList = await query.AsNoTracking()
                .ToListAsync();

            var ret = _mapper.Map<List<BallotMeasureEndorserR>, IEnumerable<BallotMeasureEndorserModel>>(retList);
            return ret;

        }


        /// <summary>
        /// Links are matched on the pair of BallotMeasureK and EndorserK, not on
        /// BallotMeasureEndorserK, so this method never adds a second link for the same pair.
        /// SingleOrDefaultAsync throws if the pair already matches more than one row.
        /// </summary>
        public async Task UpsertBallotMeasureEndorserAsync(BallotMeasureEndorserModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            var objToUpsert = await context.BallotMeasureEndorserRs
            .Where(x => x.BallotMeasureK == entityToUpsert.BallotMeasureK
            && x.EndorserK == entityToUpsert.EndorserK)
            .SingleOrDefaultAsync();
            if (objToUpsert == null)
            {
                objToUpsert = _mapper.Map<BallotMeasureEndorserModel, BallotMeasureEndorserR>(entityToUpsert);
                context.BallotMeasureEndorserRs.Add(objToUpsert);

            }
            else
            {
                // The stored key is copied into the model before mapping. That way, mapping the
                // model onto the entity keeps the row's key instead of replacing it with whatever
                // key the model carried.
                entityToUpsert.BallotMeasureEndorserK = objToUpsert.BallotMeasureEndorserK;
                _mapper.Map(entityToUpsert, objToUpsert);
                context.BallotMeasureEndorserRs.Update(objToUpsert);
            }
            // Saves only when the entry changed; on insert, no generated key is copied back into
            // the model.
            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();

            }

        }

        /// <summary>
        /// Deletes a link by BallotMeasureEndorserK and ignores a missing link; no translation rows
        /// are touched.
        /// </summary>
        public async Task DeleteBallotMeasureEndorserAsync(BallotMeasureEndorserModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            var itemToDelete = await context.BallotMeasureEndorserRs
                .Where(x => x.BallotMeasureEndorserK == entityToDelete.BallotMeasureEndorserK)
                .FirstOrDefaultAsync();
            if (itemToDelete != null)
            {
                context.BallotMeasureEndorserRs.Remove(itemToDelete);
                context.SaveChanges();

            }

        }



        /// <summary>
        /// Info type lookup through the GetAsync overload that takes a single
        /// BallotMeasureInfoTypeN filter; returns null when none matches.
        /// </summary>
        public async Task<BallotMeasureInfoTypeModel> GetBallotMeasureInfoTypeByIDAsync(int ID, string includeProperties = "")
        {
            Expression<Func<BallotMeasureInfoTypeN, bool>> filter = x => x.BallotMeasureInfoTypeK == ID;
            var retList = await GetAsync(filter, includeProperties);
            return retList?.FirstOrDefault();
        }

        /// <summary>
        /// Same filter-and-include query pattern, over info types, read without tracking.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureInfoTypeModel>> GetAsync(
            Expression<Func<BallotMeasureInfoTypeN, bool>> filter = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<BallotMeasureInfoTypeN> query = context.BallotMeasureInfoTypeNs;
            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var retList = await query.AsNoTracking().ToListAsync();

            var ret = _mapper.Map<List<BallotMeasureInfoTypeN>, IEnumerable<BallotMeasureInfoTypeModel>>(retList);
            return ret;

        }

        /// <summary>
        /// Keyed on BallotMeasureInfoTypeK. After a save the key is copied back, so the model of a
        /// newly added info type receives its generated key.
        /// </summary>
        public async Task UpsertAsync(BallotMeasureInfoTypeModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            var itemToUpsert = await context.BallotMeasureInfoTypeNs
                .Where(x => x.BallotMeasureInfoTypeK == entityToUpsert.BallotMeasureInfoTypeK)
                .SingleOrDefaultAsync();
            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<BallotMeasureInfoTypeModel, BallotMeasureInfoTypeN>(entityToUpsert);
                context.BallotMeasureInfoTypeNs.Add(itemToUpsert);

            }
            else
            {
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.BallotMeasureInfoTypeNs.Update(itemToUpsert);
            }
            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                entityToUpsert.BallotMeasureInfoTypeK = itemToUpsert.BallotMeasureInfoTypeK;

            }

        }

        /// <summary>
        /// Info type language query; list filters combine so that all must hold, and the rows are
        /// read with tracking.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureInfoTypeLanguageModel>> GetAsync(List<Expression<Func<BallotMeasureInfoTypeL, bool>>> filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<BallotMeasureInfoTypeL> query = context.BallotMeasureInfoTypeLs;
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

            var retList = await query.ToListAsync();
            var ret = _mapper.Map<List<BallotMeasureInfoTypeL>, IEnumerable<BallotMeasureInfoTypeLanguageModel>>(retList);
            return ret;

        }

        /// <summary>
        /// Keyed on BallotMeasureInfoTypeTranslationK: updates or adds, saves when changed, copies
        /// the key back, and logs and rethrows save failures.
        /// </summary>
        public async Task UpsertAsync(BallotMeasureInfoTypeLanguageModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            BallotMeasureInfoTypeL objToUpsert = null;

            objToUpsert = await context.BallotMeasureInfoTypeLs
                .SingleOrDefaultAsync(x => x.BallotMeasureInfoTypeTranslationK == entityToUpsert.BallotMeasureInfoTypeTranslationK);
            if (objToUpsert != null)
            {
                _mapper.Map(entityToUpsert, objToUpsert);
                context.BallotMeasureInfoTypeLs.Update(objToUpsert);
            }
            else
            {
                objToUpsert = _mapper.Map<BallotMeasureInfoTypeLanguageModel, BallotMeasureInfoTypeL>(entityToUpsert);
                context.BallotMeasureInfoTypeLs.Add(objToUpsert);
            }
            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try

                {
                    await context.SaveChangesAsync();
                    entityToUpsert.BallotMeasureInfoTypeTranslationK = objToUpsert.BallotMeasureInfoTypeTranslationK;

                }
                catch (Exception ex)
                {
                    await StaticLog.LogException(ex);
                    throw;
                }
            }

        }

        /// <summary>
        /// Note type query with an optional filter only; it takes no include list, so no related
        /// rows are loaded.
        /// </summary>
        public async Task<IEnumerable<BallotMeasureNoteTypeModel>> GetAsync(Expression<Func<BallotMeasureNoteTypeN, bool>> filter = null)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<BallotMeasureNoteTypeN> query = context.BallotMeasureNoteTypeNs;
            if (filter != null)
            {
                query = query.Where(filter);
            }

            var retList = await query.AsNoTracking()
               .ToListAsync();

            var ret = _mapper.Map<List<BallotMeasureNoteTypeN>, IEnumerable<BallotMeasureNoteTypeModel>>(retList);
            return ret;
        }
    }
}
