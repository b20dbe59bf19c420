/*
 * Reads, upserts and deletes visit contact rows in the VgHistory database, and converts between
 * VisitContactT entities and VisitContactModel objects with the injected AutoMapper instance. Each
 * method opens its own context from DbContextFactory and disposes it on return, so no tracked
 * entities carry over from one call to the next. GetAsync is the shared read path, and GetByID and
 * GetByIDAsync both go through it with a key filter. The model overload of Delete forwards to the
 * key overload.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models.VgHistory;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgHistory
{
    public class VisitContactRepository : IVisitContactRepository
    {
        internal readonly IMapper _mapper;

        public VisitContactRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public async Task<IEnumerable<VisitContactModel>> GetAsync(Expression<Func<VisitContactT, bool>>? filter = null, string includeProperties = "", int take = 0)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            // The query is only composed here and runs at ToListAsync. Each filter, include or
            // limit below adds to it.
            IQueryable<VisitContactT> query = context.VisitContactTs;
            if (filter != null)
            {
                _mapper.Map<Expression<Func<VisitContactT, bool>>>(filter);
                query = query.Where(filter);
            }

            // Each comma-separated piece is an include path, and empty pieces are dropped, so
            // "A,,B" gives the two paths A and B.
            if (!string.IsNullOrEmpty(includeProperties))
                foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    query = query.Include(includeProperty);

            // Zero or a negative take means no limit.
            if (take > 0)
                query = query.Take(take);

            // Rows are read untracked because the context is disposed when the method returns.
            var itemList = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<VisitContactT>, IEnumerable<VisitContactModel>>(itemList);

        }

        /// <inheritdoc cref="IVisitContactRepository.GetByID"/>
        public VisitContactModel GetByID(int ID)
        {
            // Blocks the calling thread until the async lookup, run on the thread pool, completes.
            return Task.Run(async () =>
                        await GetByIDAsync(ID)).GetAwaiter().GetResult();
        }

        /// <inheritdoc cref="IVisitContactRepository.GetByIDAsync"/>
        public async Task<VisitContactModel> GetByIDAsync(int ID)
        {
            Expression<Func<VisitContactT, bool>> query = x => x.VisitContactK == ID;
            var entity = await GetAsync(query);
            // Null when no row has the key.
            return entity?.FirstOrDefault();
        }

        public async Task UpsertAsync(VisitContactModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();

            // A key with no matching row, such as an unsaved model's default key, goes to the
            // insert branch below.
            var itemToUpsert = await context.VisitContactTs
                .Where(t => t.VisitContactK == entityToUpsert.VisitContactK)
                .FirstOrDefaultAsync();

            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<VisitContactModel, VisitContactT>(entityToUpsert);
                context.VisitContactTs.Add(itemToUpsert);
            }
            else
            {
                // Copies the model's values onto the tracked entity in place, and SaveChangesAsync
                // then writes them.
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.VisitContactTs.Update(itemToUpsert);
            }
            // An added or updated row is saved here, and then the key is written back to the
            // model.
            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                entityToUpsert.VisitContactK = itemToUpsert.VisitContactK;
            }
        }

        /// <inheritdoc cref="IVisitContactRepository.Delete(int)"/>
        public void Delete(int ID)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            // The context is new, so Find queries the database. An unknown key leaves nothing to
            // remove, and the call returns quietly.
            VisitContactT? data = context.VisitContactTs.Find(ID);
            if (data != null)
            {
                context.VisitContactTs.Remove(data);
                context.SaveChanges();
            };
        }

        /// <inheritdoc cref="IVisitContactRepository.Delete(VisitContactModel)"/>
        public void Delete(VisitContactModel entityToDelete)
        {
            Delete(entityToDelete.VisitContactK);
        }
    }
}
