/*
 * Reads, inserts or updates, and deletes rows in three translation tables through one repository,
 * with the overload picked by the model or expression type passed in. Every public method opens
 * its own VGContext from DbContextFactory and disposes it before returning, so no context or
 * tracked entity outlives a call and callers only ever receive AutoMapper copies. The synchronous
 * Get and Upsert overloads just block on their async counterparts. Upserts choose between insert
 * and update either by a positive key or by looking up a composite key, then save.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories;
using PRIVEMEX.Data.Repositories.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Overloads resolve by argument type: a TranslatableTableModel, or filters over
    /// TranslatableTableN, reach the table methods, and likewise for fields and data. Filters in a
    /// list are combined with AND, and includeProperties is a comma-separated list of navigation
    /// names.
    /// </summary>
    public interface ITranslationRepository
    {
        Task DeleteAsync(TranslatableFieldModel entityToDelete);
        Task DeleteAsync(TranslatableTableModel entityToDelete);
        Task DeleteAsync(TranslationDataModel entityToDelete);
        IEnumerable<TranslatableFieldModel> Get(List<Expression<Func<TranslatableFieldN, bool>>> filterList = null, string includeProperties = "");
        IEnumerable<TranslatableTableModel> Get(List<Expression<Func<TranslatableTableN, bool>>> filterList = null, string includeProperties = "");
        IEnumerable<TranslationDataModel> Get(List<Expression<Func<TranslationDataT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<TranslatableFieldModel>> GetAsync(List<Expression<Func<TranslatableFieldN, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<TranslatableTableModel>> GetAsync(List<Expression<Func<TranslatableTableN, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<TranslationDataModel>> GetAsync(List<Expression<Func<TranslationDataT, bool>>> filterList = null, string includeProperties = "");
        void Upsert(TranslatableFieldModel entityToUpsert);
        void Upsert(TranslatableTableModel entityToUpsert);
        void Upsert(TranslationDataModel entityToUpsert);
        Task UpsertAsync(TranslatableFieldModel entityToUpsert);
        Task UpsertAsync(TranslatableTableModel entityToUpsert);
        Task UpsertAsync(TranslationDataModel entityToUpsert);
    }

    public partial class TranslationRepository : ITranslationRepository
    {
        /// <summary>
        /// Maps between the Db.VG entities and the Models.VG types in both directions; every read,
        /// upsert and delete path relies on its configured maps.
        /// </summary>
        readonly internal IMapper _mapper;

        public TranslationRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Blocks the caller until GetAsync finishes on a thread-pool thread; because it reads
        /// .Result, a query failure arrives wrapped in an AggregateException rather than as the
        /// original exception type.
        /// </summary>
        public IEnumerable<TranslatableTableModel> Get(
            List<Expression<Func<Db.VG.TranslatableTableN, bool>>> filterList = null,
            string includeProperties = "")
        {
            return Task.Run(async () =>
                      await GetAsync(filterList, includeProperties)
                    ).Result;
        }

        public async Task<IEnumerable<TranslatableTableModel>> GetAsync(
            List<Expression<Func<Db.VG.TranslatableTableN, bool>>> filterList = null,
            string includeProperties = "")
        {
            // A fresh context per call keeps query, includes and mapping in one short-lived unit
            // of work that is disposed before the models reach the caller.
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                IQueryable<Db.VG.TranslatableTableN> results = context.TranslatableTableNs;

                // Each filter adds its own Where, so a list of two predicates returns only rows
                // matching both; a null or empty list returns the whole table.
                if (filterList != null && filterList.Count > 0)
                {
                    foreach (Expression<Func<Db.VG.TranslatableTableN, bool>> filter in filterList)
                    {
                        results = results.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    // RemoveEmptyEntries makes "A,,B" include A and B; names are not trimmed, so
                    // spaces around commas become part of the navigation name.
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        results = results.Include(includeProperty);
                    }
                }


                // The query executes here, once, after all filters and includes are composed;
                // mapping then works on the materialized list.
                List<Db.VG.TranslatableTableN> dbEntities = await results
                    .ToListAsync();

                return _mapper.Map<IEnumerable<TranslatableTableModel>>(dbEntities);
            }
        }

        /// <summary>
        /// GetAwaiter().GetResult() surfaces a failure from UpsertAsync as the original exception,
        /// after it has been logged.
        /// </summary>
        public void Upsert(TranslatableTableModel entityToUpsert)
        {
            Task.Run(async () => { await UpsertAsync(entityToUpsert); }).GetAwaiter().GetResult();
        }

        public async Task UpsertAsync(TranslatableTableModel entityToUpsert)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                Db.VG.TranslatableTableN objToUpsert;

               
                // A positive key is read as an existing row: the model is mapped to a new detached
                // entity and Update attaches it as Modified, so every mapped column is written. A
                // key of zero or less goes to Add; for example a model with key 0 is inserted and
                // the key held after the save is copied back to it.
                if (entityToUpsert.TranslatableTableK  > 0)
                {
                    objToUpsert = _mapper.Map<Db.VG.TranslatableTableN>(entityToUpsert);
           
                    context.TranslatableTableNs.Update(objToUpsert);
                }
                else
                {
                    objToUpsert = _mapper.Map<TranslatableTableModel, Db.VG.TranslatableTableN>(entityToUpsert);

                    context.TranslatableTableNs.Add(objToUpsert);
                }

                if (context.Entry(objToUpsert).State != EntityState.Unchanged)
                {
                    try
                    {
                        await context.SaveChangesAsync();

                        // Writing the key back lets a caller reuse the same model for a later
                        // Upsert, which then takes the update branch.
                        entityToUpsert.TranslatableTableK  = objToUpsert.TranslatableTableK ;
                    }
                    catch (Exception ex)
                    {
                        // Logged, then rethrown with throw; so the caller still sees the original
                        // stack trace.
                        await StaticLog.LogException(ex);

                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the row by key instead of attaching the model, so deleting a key with no row is a
        /// silent no-op; SingleOrDefaultAsync throws if more than one row matched.
        /// </summary>
        public async Task DeleteAsync(TranslatableTableModel entityToDelete)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                Db.VG.TranslatableTableN objToDelete = await context.TranslatableTableNs
                    .Where(x => x.TranslatableTableK  == entityToDelete.TranslatableTableK )
                    .SingleOrDefaultAsync();

                if (objToDelete != null)
                {
                    context.TranslatableTableNs.Remove(objToDelete);

                    await context.SaveChangesAsync();
                }
            }
        }



        /// <summary>
        /// Same blocking wrapper as the table overload, chosen when the filters are written over
        /// TranslatableFieldN.
        /// </summary>
        public IEnumerable<TranslatableFieldModel> Get(
            List<Expression<Func<Db.VG.TranslatableFieldN, bool>>> filterList = null,
            string includeProperties = "")
        {
            return Task.Run(async () =>
                      await GetAsync(filterList, includeProperties)
                    ).Result;
        }

        public async Task<IEnumerable<TranslatableFieldModel>> GetAsync(
            List<Expression<Func<Db.VG.TranslatableFieldN, bool>>> filterList = null,
            string includeProperties = "")
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                IQueryable<Db.VG.TranslatableFieldN> results = context.TranslatableFieldNs;

                if (filterList != null && filterList.Count > 0)
                {
                    foreach (Expression<Func<Db.VG.TranslatableFieldN, bool>> filter in filterList)
                    {
                        results = results.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        results = results.Include(includeProperty);
                    }
                }


                List<Db.VG.TranslatableFieldN> dbEntities = await results
                    .ToListAsync();

                return _mapper.Map<IEnumerable<TranslatableFieldModel>>(dbEntities);
            }
        }

        public void Upsert(TranslatableFieldModel entityToUpsert)
        {
            Task.Run(async () => { await UpsertAsync(entityToUpsert); }).GetAwaiter().GetResult();
        }

        public async Task UpsertAsync(TranslatableFieldModel entityToUpsert)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
               

                // Fields are identified by the pair of table key and field key, so the existing
                // row is fetched first to decide between update and insert.
                Db.VG.TranslatableFieldN objToUpsert = await context.TranslatableFieldNs
                    .Where(x => x.TranslatableTableK == entityToUpsert.TranslatableTableK
                      && x.TranslatableFieldK == entityToUpsert.TranslatableFieldK)
                    .SingleOrDefaultAsync();

                if (objToUpsert !=null )
                {
                    // Mapping onto the tracked instance copies the model's values into it; Update
                    // then marks it Modified, so all mapped columns are written even when
                    // unchanged.
                    _mapper.Map(entityToUpsert, objToUpsert);

                    context.TranslatableFieldNs.Update(objToUpsert);
                }
                else
                {
                    // No row has this table key and field key pair, so a new entity is built from
                    // the model and inserted.
                    objToUpsert = _mapper.Map<TranslatableFieldModel, Db.VG.TranslatableFieldN>(entityToUpsert);

                    context.TranslatableFieldNs.Add(objToUpsert);
                }

                if (context.Entry(objToUpsert).State != EntityState.Unchanged)
                {
                    try
                    {
                        await context.SaveChangesAsync();

                        entityToUpsert.TranslatableTableK  = objToUpsert.TranslatableTableK ;
                    }
                    catch (Exception ex)
                    {
                        await StaticLog.LogException(ex);

                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes by the same table key and field key pair used by UpsertAsync; a pair with no row
        /// does nothing.
        /// </summary>
        public async Task DeleteAsync(TranslatableFieldModel entityToDelete)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                Db.VG.TranslatableFieldN objToDelete = await context.TranslatableFieldNs
                    .Where(x => x.TranslatableTableK == entityToDelete.TranslatableTableK
                      && x.TranslatableFieldK == entityToDelete.TranslatableFieldK)
                    .SingleOrDefaultAsync();

                if (objToDelete != null)
                {
                    context.TranslatableFieldNs.Remove(objToDelete);

                    await context.SaveChangesAsync();
                }
            }
        }





        /// <summary>
        /// Blocking wrapper for TranslationDataT queries, with the same AggregateException wrapping
        /// on failure as the other Get overloads.
        /// </summary>
        public IEnumerable<TranslationDataModel> Get(
            List<Expression<Func<Db.VG.TranslationDataT, bool>>> filterList = null,
            string includeProperties = "")
        {
            return Task.Run(async () =>
                      await GetAsync(filterList, includeProperties)
                    ).Result;
        }

        public async Task<IEnumerable<TranslationDataModel>> GetAsync(
            List<Expression<Func<Db.VG.TranslationDataT, bool>>> filterList = null,
            string includeProperties = "")
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                IQueryable<Db.VG.TranslationDataT> results = context.TranslationDataTs;

                if (filterList != null && filterList.Count > 0)
                {
                    foreach (Expression<Func<Db.VG.TranslationDataT, bool>> filter in filterList)
                    {
                        results = results.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        results = results.Include(includeProperty);
                    }
                }


                List<Db.VG.TranslationDataT> dbEntities = await results
                    .ToListAsync();

                return _mapper.Map<IEnumerable<TranslationDataModel>>(dbEntities);
            }
        }

        public void Upsert(TranslationDataModel entityToUpsert)
        {
            Task.Run(async () => { await UpsertAsync(entityToUpsert); }).GetAwaiter().GetResult();
        }

        public async Task UpsertAsync(TranslationDataModel entityToUpsert)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                Db.VG.TranslationDataT objToUpsert;


                // Same positive-key rule as the table upsert: a TranslationDataK above zero
                // updates through a detached entity, anything else inserts.
                if (entityToUpsert.TranslationDataK > 0)
                {
                    objToUpsert = _mapper.Map<Db.VG.TranslationDataT>(entityToUpsert);

                    context.TranslationDataTs.Update(objToUpsert);
                }
                else
                {
                    objToUpsert = _mapper.Map<TranslationDataModel, Db.VG.TranslationDataT>(entityToUpsert);

                    context.TranslationDataTs.Add(objToUpsert);
                }

                if (context.Entry(objToUpsert).State != EntityState.Unchanged)
                {
                    try
                    {
                        await context.SaveChangesAsync();

                        // After an insert this gives the model its stored key, so it can be passed
                        // straight to a later update or delete.
                        entityToUpsert.TranslationDataK = objToUpsert.TranslationDataK;
                    }
                    catch (Exception ex)
                    {
                        await StaticLog.LogException(ex);

                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the row whose TranslationDataK matches the model; a missing row is ignored and
        /// nothing is saved.
        /// </summary>
        public async Task DeleteAsync(TranslationDataModel entityToDelete)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                Db.VG.TranslationDataT objToDelete = await context.TranslationDataTs
                    .Where(x => x.TranslationDataK == entityToDelete.TranslationDataK )
                    .SingleOrDefaultAsync();

                if (objToDelete != null)
                {
                    context.TranslationDataTs.Remove(objToDelete);

                    await context.SaveChangesAsync();
                }
            }
        }
    }

}
