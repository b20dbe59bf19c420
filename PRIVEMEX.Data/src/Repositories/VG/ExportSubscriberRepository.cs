/*
 * Reads, inserts or updates, and deletes export subscriber rows, mapping ExportSubscriberT
 * entities to and from ExportSubscriberModel through the Mapper field. The synchronous Get and
 * Upsert push their async versions onto a thread-pool task and block until it finishes. Each async
 * method creates a VGContext from DbContextFactory with 300 and disposes it on return, so nothing
 * is shared between calls apart from the mapper. On insert, UpsertAsync sets both timestamps and
 * then hands the saved key back to the caller's model. Save failures are logged and then rethrown.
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
    public class ExportSubscriberRepository : IExportSubscriberRepository
    {
        internal readonly IMapper Mapper;

        public ExportSubscriberRepository(IMapper mapper)
        {
            Mapper = mapper;
        }

        public IEnumerable<ExportSubscriberModel> Get(List<Expression<Func<ExportSubscriberT, bool>>> filterList = null
            , string includeProperties = "")
        {
            // Result blocks the calling thread, and any failure arrives wrapped in an
            // AggregateException.
            return Task.Run(async () => await GetAsync(filterList, includeProperties).ConfigureAwait(false)).Result;
        }

        public async Task<IEnumerable<ExportSubscriberModel>> GetAsync(List<Expression<Func<ExportSubscriberT, bool>>> filterList = null
            , string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            IQueryable<ExportSubscriberT> query = context.ExportSubscriberTs;
            
            // Filters are applied one after another with Where, so together they act as a logical
            // AND; with no filters, the whole table is read.
            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }
            }
            
            if (!string.IsNullOrEmpty(includeProperties))
            {
                // The entries are split on commas without trimming, and empty entries are skipped.
                foreach (string includeProperty in includeProperties.Split(new[] { ',' }
                             , StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            // The read is not marked AsNoTracking, but the context that tracks these rows is
            // disposed as soon as mapping ends.
            var objs = await query.ToListAsync();

            return Mapper.Map<List<ExportSubscriberT>, IEnumerable<ExportSubscriberModel>>(objs);

        }

        /// <summary>
        /// Blocks until the save completes; failures surface to the caller.
        /// </summary>
        public void Upsert(ExportSubscriberModel entityToUpsert)
        {
            // Running on the thread pool means the awaited work does not try to resume on the
            // caller's synchronization context, and GetResult surfaces the unwrapped exception.
            Task.Run(async () => await UpsertAsync(entityToUpsert).ConfigureAwait(false)).GetAwaiter().GetResult();
        }
        public async Task UpsertAsync(ExportSubscriberModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);

            
            // A missing key gives null, and the code then inserts; a key matching several rows
            // makes SingleOrDefaultAsync throw.
            var objToUpsert = await context.ExportSubscriberTs.SingleOrDefaultAsync(x => x.ExportSubscriberK == entityToUpsert.ExportSubscriberK);
            
            if (objToUpsert != null)
            {
                // The existing row receives the model's mapped values, and neither timestamp is
                // set in this branch.
                Mapper.Map(entityToUpsert, objToUpsert);
                context.ExportSubscriberTs.Update(objToUpsert);
            }
            else
            {
                objToUpsert = Mapper.Map<ExportSubscriberModel, ExportSubscriberT>(entityToUpsert);
                // The two dates come from two separate UtcNow calls, so they can differ slightly.
                objToUpsert.CreatedDateTime = DateTime.UtcNow;
                objToUpsert.ModifiedDateTime = DateTime.UtcNow;
                context.ExportSubscriberTs.Add(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                    // The key is copied back only after a successful save, so a new subscriber's
                    // model learns the key the database assigned.
                    entityToUpsert.ExportSubscriberK = objToUpsert.ExportSubscriberK;
                }
                catch (Exception ex)
                {
                    // Logging happens first, and the bare throw then preserves the original
                    // exception and stack.
                    await StaticLog.LogException(ex);
                    throw;
                }
            }
        }

        public async Task DeleteAsync(ExportSubscriberModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            
            // When no row has this key, nothing is removed and no save is issued.
            var objToDelete = await context.ExportSubscriberTs.Where(x => x.ExportSubscriberK == entityToDelete.ExportSubscriberK).SingleOrDefaultAsync();
            
            if (objToDelete != null)
            {
                context.ExportSubscriberTs.Remove(objToDelete);
                await context.SaveChangesAsync();
            }
        }
    }
}
