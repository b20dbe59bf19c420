/*
 * Stores and reads two kinds of log records, publication runs and publications, each through its
 * own read, insert, update and upsert methods over VGContext. Every call opens and disposes its
 * own context, and reads use AsNoTracking, so the models returned are detached copies produced by
 * the injected mapper. Insert and update both delegate to upsert, which chooses between adding and
 * updating by looking up the key, then copies the saved key back to the caller's model. Only runs
 * can be deleted here, either by key or by model.
 */
using System.Linq.Expressions;
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Repositories.VG
{
    public class LogPubRepository : ILogPubRepository
    {
        private readonly IMapper _mapper;

        public LogPubRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

       #region Read
        /// <summary>
        /// Returns all runs that match the optional filter, with comma-separated navigation names
        /// eager-loaded; for example, "A,,B" includes A and B, and an empty string includes
        /// nothing.
        /// </summary>
        public async Task<IEnumerable<LogPubRunModel>> GetAsync(Expression<Func<LogPubRunT, bool>>? filter = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<LogPubRunT> query = context.LogPubRunTs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!String.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }
            // AsNoTracking skips change tracking, which would be thrown away anyway when the
            // context is disposed at the end of this method.
            var list = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<LogPubRunT>, IEnumerable<LogPubRunModel>>(list);
        }

        /// <summary>
        /// Builds a key filter and reuses GetAsync, returning the first match, or null when no run
        /// has this key.
        /// </summary>
        public async Task<LogPubRunModel?> GetByIDAsync(int ID, string includeProperties = "")
        {
            Expression<Func<LogPubRunT, bool>> filter = x => x.LogPubRunK == ID;

            var list = await GetAsync(filter, includeProperties);

            return list?.FirstOrDefault();
        }
        #endregion

        #region Write
        /// <summary>
        /// Insert and update behave the same way: UpsertAsync decides from the stored rows, so
        /// inserting a model whose key already exists updates that row.
        /// </summary>
        public async Task InsertAsync(LogPubRunModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }

        public async Task UpdateAsync(LogPubRunModel entityToUpdate)
        {
            await UpsertAsync(entityToUpdate);
        }

        public async Task UpsertAsync(LogPubRunModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            // SingleOrDefaultAsync yields null when the key is not found, which sends the model to
            // the insert branch; it throws if several rows share the key.
            var itemToUpsert = await context.LogPubRunTs.Where(x => x.LogPubRunK == entityToUpsert.LogPubRunK)
                .SingleOrDefaultAsync();

            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<LogPubRunT>(entityToUpsert);
                context.LogPubRunTs.Add(itemToUpsert);
            }
            else
            {
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.LogPubRunTs.Update(itemToUpsert);
            }

            var ee = context.Entry(itemToUpsert);
            // An Added or Modified state triggers the save, after which the model receives the
            // row's key, so a newly inserted run learns its generated key. Unlike the issue
            // article repository, save errors are not logged here and pass straight to the caller.
            if (ee.State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                entityToUpsert.LogPubRunK = itemToUpsert.LogPubRunK;
            }
        }

        /// <summary>
        /// Synchronous delete by key. Find checks this fresh context first and then queries the
        /// database; an unknown key leaves the database untouched.
        /// </summary>
        public void Delete(int ID)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            var item = context.LogPubRunTs.Find(ID);

            if (item != null)
            {
                context.LogPubRunTs.Remove(item);

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes by the model's key alone; the model's other values are ignored.
        /// </summary>
        public void Delete(LogPubRunModel entityToDelete)
        {
            this.Delete(entityToDelete.LogPubRunK);
        }
        #endregion

       #region Read publications
        /// <summary>
        /// Publication counterpart of the run GetAsync, with the same filter, include and
        /// no-tracking behavior.
        /// </summary>
        public async Task<IEnumerable<LogPubModel>> GetAsync(Expression<Func<LogPubT, bool>>? filter = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<LogPubT> query = context.LogPubTs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!String.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }
            var list = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<LogPubT>, IEnumerable<LogPubModel>>(list);
        }
        #endregion

        #region Write publications
        /// <summary>
        /// As with runs, insert and update both go through UpsertAsync, so the stored rows decide
        /// between add and update.
        /// </summary>
        public async Task InsertAsync(LogPubModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }

        public async Task UpdateAsync(LogPubModel entityToUpdate)
        {
            await UpsertAsync(entityToUpdate);
        }

        public async Task UpsertAsync(LogPubModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            var itemToUpsert = await context.LogPubTs.Where(x => x.LogPubK == entityToUpsert.LogPubK)
                .SingleOrDefaultAsync();

            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<LogPubT>(entityToUpsert);
                context.LogPubTs.Add(itemToUpsert);
            }
            else
            {
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.LogPubTs.Update(itemToUpsert);
            }

            var ee = context.Entry(itemToUpsert);
            // After the save, a new publication's generated key is copied back to the model, so
            // the caller can use it straight away.
            if (ee.State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                entityToUpsert.LogPubK = itemToUpsert.LogPubK;
            }
        }
        #endregion
    }
}
