/*
 * Reads and writes ReportResultT rows through a VGContext. Callers get and pass ReportResultModel
 * objects, which the injected AutoMapper instance converts to and from entities. Every method
 * opens its own context from DbContextFactory and disposes it before returning, so no entity stays
 * attached between calls and each write is saved inside the call that makes it. Updates and
 * deletes first load the row by ReportResultK and do nothing when it is absent. The synchronous
 * reader blocks on the asynchronous one instead of running its own query.
 */
using AutoMapper;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db._Customization.Contexts;
using System.Data;
using PRIVEMEX.Data.Libs;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract implemented by ReportRepository; reads hand back mapped models rather than
    /// entities.
    /// </summary>
    public interface IReportRepository
    {
        Task DeleteReportResult(ReportResultModel entityToDelete);
        IEnumerable<ReportResultModel> GetReportResult(Expression<Func<ReportResultT, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<ReportResultModel>> GetReportResultAsync(Expression<Func<ReportResultT, bool>> filter = null, string includeProperties = "");
        Task<ReportResultModel> GetReportResultByID(int id);
        Task InsertReportResult(ReportResultModel entityToInsert);
        Task UpdateReportResult(ReportResultModel entityToUpdate);
    }

    public partial class ReportRepository : IReportRepository
    {
        /// <summary>
        /// Converts ReportResultT entities to models on reads and models to entities on inserts,
        /// and copies model fields onto a loaded entity during updates.
        /// </summary>
        internal readonly IMapper _mapper;
        public ReportRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public IEnumerable<ReportResultModel> GetReportResult(Expression<Func<ReportResultT, bool>>? filter = null,
            string includeProperties = "")
        {
            // Runs the async query on a thread-pool task and blocks until it completes;
            // GetAwaiter().GetResult() rethrows the original exception rather than an
            // AggregateException.
            return Task.Run(async () =>
            {
                return await GetReportResultAsync(filter, includeProperties);
            }).GetAwaiter().GetResult();
        }

        public async Task<IEnumerable<ReportResultModel>> GetReportResultAsync(Expression<Func<ReportResultT, bool>>? filter = null,
            string includeProperties = "")
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                IQueryable<ReportResultT> items = context.ReportResultTs;
                if (filter != null)
                {
                    // EF Core translates the filter into the SQL WHERE clause, so it can only use
                    // members the provider can translate.
                    items = items.Where(filter);
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    // includeProperties is a comma-separated list of navigation names; for "A,,B"
                    // the empty entry is dropped and two Include calls are added.
                    foreach (string includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        items = items.Include(includeProperty);
                    }
                }

                // Entities are read without change tracking; they are only mapped, and the context
                // is disposed right after.
                var entities = await items.AsNoTracking().ToListAsync();
                var model = _mapper.Map<List<ReportResultT>, IEnumerable<ReportResultModel>>(entities);

                return model;
            }
        }

        public async Task<ReportResultModel?> GetReportResultByID(int id)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                // SingleOrDefaultAsync yields null when no row has the key and throws if more than
                // one does; PersKNavigation is loaded so it is available to the mapping.
                var entity = await context.ReportResultTs
                    .Where(x => x.ReportResultK == id)
                    .Include(p => p.PersKNavigation)
                    .AsNoTracking()
                    .SingleOrDefaultAsync();

                var model = _mapper.Map<ReportResultT?, ReportResultModel?>(entity);

                return model;
            }
        }

        public async Task InsertReportResult(ReportResultModel entityToInsert)
        {
            // The model is mapped before the context is opened; the new entity is then added and
            // saved in the same call.
            var objToInsert = _mapper.Map<ReportResultModel, ReportResultT>(entityToInsert);

            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                context.ReportResultTs.Add(objToInsert);
                await context.SaveChangesAsync();
            }

            // After SaveChangesAsync the entity holds the key the row was saved with, and it is
            // copied back so the caller's model carries it.
            entityToInsert.ReportResultK = objToInsert.ReportResultK;
        }

        public async Task UpdateReportResult(ReportResultModel entityToUpdate)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                // The entity is loaded with tracking, so the mapper's writes onto it are detected
                // and only changed columns are sent on save.
                ReportResultT? entityUpdate =
                    await context.ReportResultTs.SingleOrDefaultAsync(p => p.ReportResultK == entityToUpdate.ReportResultK);

                // An unknown ReportResultK leaves the database untouched and raises no error.
                if (entityUpdate != null)
                {
                    _mapper.Map(entityToUpdate, entityUpdate);
                    await context.SaveChangesAsync();
                }
            }
        }

        public async Task DeleteReportResult(ReportResultModel entityToDelete)
        {
            using (VGContext context = DbContextFactory.NewContext<VGContext>(300))
            {
                // A missing key is a silent no-op; only a found row is removed and saved.
                var itemToDelete = await context.ReportResultTs.SingleOrDefaultAsync(p => p.ReportResultK == entityToDelete.ReportResultK);
                if (itemToDelete != null)
                {
                    context.ReportResultTs.Remove(itemToDelete);
                    await context.SaveChangesAsync();
                }
            }
        }
    }
}
