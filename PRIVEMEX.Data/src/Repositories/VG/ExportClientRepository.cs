/*
 * Reads, inserts or updates, and deletes export client rows, converting between ExportClientT and
 * ExportClientModel with the Mapper field. Get and Upsert are blocking wrappers that run GetAsync
 * and UpsertAsync on a thread-pool task and wait for them. Every async method opens its own
 * VGContext from DbContextFactory, passing 300, and disposes it before returning. UpsertAsync
 * stamps CreatedDateTime and ModifiedDateTime only when inserting, and it copies the saved key
 * back onto the caller's model. A failed save is logged and then rethrown.
 */
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public class ExportClientRepository : IExportClientRepository
    {
        internal readonly IMapper Mapper;

        public ExportClientRepository(IMapper mapper)
        {
            Mapper = mapper;
        }

        public IEnumerable<ExportClientModel> Get(List<Expression<Func<ExportClientT, bool>>> filterList = null
            , string includeProperties = "")
        {
            // Waiting through Result wraps a failure in an AggregateException rather than
            // surfacing the original exception type.
            return Task.Run(async () => await GetAsync(filterList, includeProperties).ConfigureAwait(false)).Result;
        }

        public async Task<IEnumerable<ExportClientModel>> GetAsync(List<Expression<Func<ExportClientT, bool>>> filterList = null
            , string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            IQueryable<ExportClientT> query = context.ExportClientTs;
            
            // Each filter is chained with Where, so a row must satisfy all of them; a null or
            // empty list returns every row.
            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }
            }
            
            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (string includeProperty in includeProperties.Split(new[] { ',' }
                             , StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            // Unlike the endorser reads, this query does not call AsNoTracking; the context is
            // disposed on return anyway.
            var objs = await query.ToListAsync();

            return Mapper.Map<List<ExportClientT>, IEnumerable<ExportClientModel>>(objs);

        }

        /// <summary>
        /// Blocks until the save finishes, so any exception reaches the caller.
        /// </summary>
        public void Upsert(ExportClientModel entityToUpsert)
        {
            // GetAwaiter().GetResult() rethrows the original exception instead of an
            // AggregateException.
            Task.Run(async () => await UpsertAsync(entityToUpsert).ConfigureAwait(false)).GetAwaiter().GetResult();
        }
        public async Task UpsertAsync(ExportClientModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            
            // SingleOrDefaultAsync returns null for an unknown key, which leads to the insert
            // branch, and throws if the key matches more than one row.
            var objToUpsert = await context.ExportClientTs.SingleOrDefaultAsync(x => x.ExportClientK == entityToUpsert.ExportClientK);
            
            if (objToUpsert != null)
            {
                // The update branch sets no timestamps itself, so both dates keep whatever the
                // mapper copies or leaves on the entity.
                Mapper.Map(entityToUpsert, objToUpsert);
                context.ExportClientTs.Update(objToUpsert);
            }
            else
            {
                objToUpsert = Mapper.Map<ExportClientModel, ExportClientT>(entityToUpsert);
                // The two UtcNow reads are separate calls, so the stored created and modified
                // times may differ by a few ticks.
                objToUpsert.CreatedDateTime = DateTime.UtcNow;
                objToUpsert.ModifiedDateTime = DateTime.UtcNow;
                context.ExportClientTs.Add(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                    // After an insert, the entity holds the key that EF read back on save, and the
                    // caller's model receives it here.
                    entityToUpsert.ExportClientK = objToUpsert.ExportClientK;
                }
                catch (Exception ex)
                {
                    // The exception is logged before the bare throw rethrows it with its original
                    // stack trace.
                    await StaticLog.LogException(ex);
                    throw;
                }
            }
        }

        public async Task DeleteAsync(ExportClientModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            
            // Deleting an unknown key is a no-op.
            var objToDelete = await context.ExportClientTs.Where(x => x.ExportClientK == entityToDelete.ExportClientK).SingleOrDefaultAsync();
            
            if (objToDelete != null)
            {
                context.ExportClientTs.Remove(objToDelete);
                await context.SaveChangesAsync();
            }
        }
    }
}
