/*
 * Persists visits and their page, race and contact rows in the VgHistory database, and maps each
 * entity type to and from its model with the injected AutoMapper instance. Each method opens and
 * disposes its own DbContextFactory context, so no state is shared between calls except the
 * mapper. Inserts and upserts copy the database-generated key back onto the caller's model after
 * saving. Updates load the tracked row by key, map the model onto it and save, and they do nothing
 * when the key is unknown. InsertVisitPage and Insert start their async counterparts on the thread
 * pool without waiting for them.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VgHistory;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgHistory
{
    public class VisitRepository : IVisitRepository
    {
        internal readonly IMapper _mapper;

        public VisitRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Has the same shape as the contact repository's GetAsync but no row limit. The optional
        /// filter and the comma-separated include paths are applied before the untracked read.
        /// </summary>
        public async Task<IEnumerable<VisitModel>> GetAsync(Expression<Func<VisitT, bool>>? filter = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();

            IQueryable<VisitT> query = context.VisitTs;

            if (filter != null)
            {
                _mapper.Map<Expression<Func<VisitT, bool>>>(filter);
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
                foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    query = query.Include(includeProperty);

            var itemList = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<VisitT>, IEnumerable<VisitModel>>(itemList);
        }

        /// <summary>
        /// Returns the mapped visit. When includeVoter is true, it also loads the voter navigation.
        /// </summary>
        public VisitModel GetByID(int visitK, bool includeVoter = false)
        {
            VisitT data = GetVisitTByID(visitK, includeVoter);
            return _mapper.Map<VisitT, VisitModel>(data);
        }
        /// <summary>
        /// Picks the visit with the newest TimeStamp among those with this voterK.
        /// </summary>
        public async Task<VisitModel> GetLatestForVoter(int voterK)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            var record = await context.VisitTs
               .Where(x => x.VoterK == voterK)
               .OrderByDescending(x => x.TimeStamp)
               .FirstOrDefaultAsync();
            return _mapper.Map<VisitT, VisitModel>(record);
        }

        /// <summary>
        /// The key is generated on save and written back to the model afterwards, so the caller's
        /// VisitK is valid only once this task completes.
        /// </summary>
        public async Task InsertAsync(VisitModel entityToInsert)
        {
            var objToInsert = _mapper.Map<VisitModel, VisitT>(entityToInsert);
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            context.VisitTs.Add(objToInsert);
            await context.SaveChangesAsync();
            entityToInsert.VisitK = objToInsert.VisitK;
        }

        public async Task UpdateAsync(VisitModel entityToUpdate)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            // Find returns a tracked entity, so only the properties the mapping changes are saved.
            var data = await context.VisitTs.FindAsync(entityToUpdate.VisitK);

            if (data != null)
            {
                _mapper.Map(entityToUpdate, data);
                await context.SaveChangesAsync();
            }
        }
        public async Task UpsertAsync(VisitModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            // SingleOrDefaultAsync throws if two rows share the key, and returns null for a new
            // visit.
            var itemToUpsert = await context.VisitTs
                .Where(x => x.VisitK == entityToUpsert.VisitK)
                .SingleOrDefaultAsync();
            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<VisitModel, VisitT>(entityToUpsert);
                context.VisitTs.Add(itemToUpsert);
            }
            else
            {
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.VisitTs.Update(itemToUpsert);
            }
            // An added or updated row is saved, and then the key is copied back.
            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                entityToUpsert.VisitK = itemToUpsert.VisitK;
            }
        }

        /// <summary>
        /// A static helper, separate from the mapper. It reads synchronously and untracked, and it
        /// returns null when no visit matches.
        /// </summary>
        private static VisitT GetVisitTByID(int visitK, bool includeVoter = false)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            var record = context.VisitTs
                .Where(x => x.VisitK == visitK);

            if (includeVoter)
            {
                record = record.Include(x => x.VoterKNavigation);
            }
            return record.AsNoTracking().SingleOrDefault();
        }

        public void InsertVisitPage(VisitPageModel entityToInsert)
        {
            // Not awaited, so the method returns at once, and the generated VisitPageK reaches the
            // model only later. Failures are logged inside InsertVisitPageAsync and never reach
            // this caller.
            Task.Run(async () =>
            {
                await InsertVisitPageAsync(entityToInsert);
            });
            
        }

        public async Task InsertVisitPageAsync(VisitPageModel entityToInsert)
        {
            // Mapping and save errors are caught and logged here rather than thrown, and in that
            // case VisitPageK keeps its value from before the call.
            try
            {
                var objToInsert = _mapper.Map<VisitPageModel, VisitPageT>(entityToInsert);
                using var context = DbContextFactory.NewContext<VgHistoryContext>();
                context.VisitPageTs.Add(objToInsert);
                await context.SaveChangesAsync();
                entityToInsert.VisitPageK = objToInsert.VisitPageK;
            } catch(Exception ex)
            {
                await StaticLog.LogException(ex);
            }
        }        
        public async Task UpdateVisitPageAsync(VisitPageModel entityToUpdate)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            // An unknown VisitPageK leaves nothing to update, and the method returns without
            // saving.
            var data = await context.VisitPageTs.FindAsync(entityToUpdate.VisitPageK);
            if (data != null)
            {
                _mapper.Map(entityToUpdate, data);
                await context.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Unlike the visit page insert, this has no catch, so save errors reach the caller.
        /// </summary>
        public async Task InsertVisitRaceAsync(VisitRaceModel entityToInsert)
        {
            var objToInsert = _mapper.Map<VisitRaceModel, VisitRaceT>(entityToInsert);
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            context.VisitRaceTs.Add(objToInsert);
            await context.SaveChangesAsync();
            entityToInsert.VisitRaceK = objToInsert.VisitRaceK;
        }       
        public async Task UpdateVisitRaceAsync(VisitRaceModel entityToUpdate)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            var data = await context.VisitRaceTs.FindAsync(entityToUpdate.VisitRaceK);
            if (data != null)
            {
                _mapper.Map(entityToUpdate, data);
                await context.SaveChangesAsync();
            }
        }
        /// <summary>
        /// Starts the contact insert below on the thread pool and returns without waiting, the same
        /// way InsertVisitPage does.
        /// </summary>
        public void Insert(VisitContactModel entityToInsert)
        {
            Task.Run(async () =>
            {
                await InsertAsync(entityToInsert);
            });
            
        }

        /// <summary>
        /// Overloads InsertAsync by parameter type, adding to the VisitContactTs set through this
        /// repository's own context. Errors are logged, not thrown.
        /// </summary>
        public async Task InsertAsync(VisitContactModel entityToInsert)
        {
            try
            {
                var objToInsert = _mapper.Map<VisitContactModel, VisitContactT>(entityToInsert);
                using var context = DbContextFactory.NewContext<VgHistoryContext>();
                context.VisitContactTs.Add(objToInsert);
                await context.SaveChangesAsync();
                entityToInsert.VisitContactK = objToInsert.VisitContactK;
            } catch(Exception ex)
            {
                await StaticLog.LogException(ex);
            }
        }
    }
}
