/*
 * Reads, inserts or updates, and deletes store item rows, converting between the StoreItemT entity
 * and StoreItemModel through AutoMapper. Each method creates and disposes its own VGContext
 * through DbContextFactory, so no tracked entity or context is shared between calls and callers
 * only ever receive or pass models. Reads build a query from optional filters and navigation
 * includes, then map the loaded list. Writes first look the row up by StoreItemK and then decide
 * between changing it in place, adding a new one, or removing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IStoreItemRepository
    {
        Task DeleteAsync(StoreItemModel entityToDelete);
        IEnumerable<StoreItemModel> Get(List<Expression<Func<StoreItemT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<StoreItemModel>> GetAsync(List<Expression<Func<StoreItemT, bool>>> filterList = null, string includeProperties = "");
        void Upsert(StoreItemModel entityToUpsert);
        Task UpsertAsync(StoreItemModel entityToUpsert);
    }

    public partial class StoreItemRepository : IStoreItemRepository
    {
        /// <summary>
        /// Converts entities to models on reads and a model to a new entity on insert.
        /// </summary>
        internal readonly IMapper _mapper;

        public StoreItemRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public IEnumerable<StoreItemModel> Get(
            List<Expression<Func<StoreItemT, bool>>> filterList = null,
            string includeProperties = "")
        {
            // Runs GetAsync on a thread-pool task and blocks on Result, so a failure reaches the
            // caller wrapped in an AggregateException.
            var task = Task.Run(async () => { return await GetAsync(filterList, includeProperties); });
            return task.Result;
        }

        public async Task<IEnumerable<StoreItemModel>> GetAsync(
            List<Expression<Func<StoreItemT, bool>>> filterList = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            IQueryable<StoreItemT> query1 = context.Set<StoreItemT>();
            // Each filter adds another Where, so the conditions are combined with AND; a null or
            // empty list returns every row.
            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query1 = query1.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                // Navigation names are comma separated and empty entries are dropped, so "A,,B"
                // includes A and B; entries are not trimmed.
                foreach (var includeProperty in includeProperties.Split(new[] {','},
                    StringSplitOptions.RemoveEmptyEntries))
                {
                    query1 = query1.Include(includeProperty);
                }
            }

            var toReturn = await query1.ToListAsync();
            // Mapping happens before the using block disposes the context, so included navigations
            // are already loaded when the models are built.
            return _mapper.Map<List<StoreItemT>, IEnumerable<StoreItemModel>>(toReturn);
        }

        public async Task UpsertAsync(StoreItemModel entityToUpsert)
        {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
            {
                // SingleOrDefaultAsync returns null when no row has this key and throws when more
                // than one does.
                var objToUpsert = await context.Set<StoreItemT>()
                    .SingleOrDefaultAsync(x => x.StoreItemK == entityToUpsert.StoreItemK);


                if (objToUpsert != null)
                {
                    // Only these fields are copied onto an existing row; CreatedDate is left as
                    // stored, and ModifiedDate is set to the current UTC time.
                    objToUpsert.Text = entityToUpsert.Text;
                    objToUpsert.Description = entityToUpsert.Description;
                    objToUpsert.BackgroundImageURL = entityToUpsert.BackgroundImageURL;
                    objToUpsert.IconImageURL = entityToUpsert.IconImageURL;
                    objToUpsert.StoreLinkURL = entityToUpsert.StoreLinkURL;
                    objToUpsert.IsActive = entityToUpsert.IsActive;
                    objToUpsert.SortOrder = entityToUpsert.SortOrder;
                    objToUpsert.ModifiedBy = entityToUpsert.ModifiedBy;
                    objToUpsert.ModifiedDate = DateTime.UtcNow;
                    context.StoreItemTs.Update(objToUpsert);
                }
                else
                {
                    // A new row takes every mapped field from the model, with both timestamps set
                    // to the current UTC time.
                    objToUpsert = _mapper.Map<StoreItemModel, StoreItemT>(entityToUpsert);
                    objToUpsert.CreatedDate = DateTime.UtcNow;
                    objToUpsert.ModifiedDate = DateTime.UtcNow;
                    context.Add(objToUpsert);
                }

                // After Update or Add the entry is Modified or Added, so the save runs on both
                // paths.
                if (context.Entry(objToUpsert).State != EntityState.Unchanged)
                {
                    try
                    {
                        await context.SaveChangesAsync();
                        // Copies the key back so the caller's model holds the database-generated
                        // key after an insert.
                        entityToUpsert.StoreItemK = objToUpsert.StoreItemK;
                    }
                    catch (Exception ex)
                    {
                        await StaticLog.LogException(ex);
                        // A bare throw rethrows the logged exception with its original stack
                        // trace.
                        throw;
                    }
                }
            }
        }

        public async Task DeleteAsync(StoreItemModel entityToDelete)
        {
            using (var context = DbContextFactory.NewContext<VGContext>(300))
            {
                var objToDelete = await context.StoreItemTs
                    .Where(x => x.StoreItemK == entityToDelete.StoreItemK).SingleOrDefaultAsync();
                // An unknown key leaves the table unchanged and raises no error.
                if (objToDelete != null)
                {
                    context.StoreItemTs.Remove(objToDelete);
                    await context.SaveChangesAsync();
                }
            }
        }
    }
}
