/*
 * Reads and writes ballot measure rows and their note and endorser rows, opening a new
 * VgFinalContext from DbContextFactory for every query or save and disposing it before the method
 * returns, so no tracked entities carry over between calls. Reads build an IQueryable from
 * optional filter expressions and a comma-separated include list, then map the loaded entities to
 * models or records through the injected AutoMapper instance. Writes look a row up by its
 * composite keys, then either map onto it or add a new one before saving. GetByIDAsync,
 * InsertAsync, UpdateAsync and the model overload of Delete route through these general methods.
 */
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.VGFinal;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgFinal
{
    #region BallotMeasureRepository
    public class BallotMeasureRepository : IBallotMeasureRepository
    {
        #region BallotMeasureRepository Definitions

        /// <summary>
        /// The only state the instance holds; every method shares it for entity-to-model mapping in
        /// both directions.
        /// </summary>
        private readonly IMapper _mapper;

        #endregion

        #region Constructor

        public BallotMeasureRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        #endregion

        #region SELECT
        /// <summary>
        /// Finds all resources; Select All
        /// </summary>
        /// <returns>IEnumerable of Model.VgFinal.BallotMeasureModel</returns>
        public async Task<IEnumerable<BallotMeasureModel>> GetAsync(
             Expression<Func<BallotMeasureF, bool>>? filter = null,
             string includeProperties = "")
        {
            // The using declaration disposes the context when the method ends, after ToListAsync
            // has already loaded every row, so the mapped results no longer need it.
            using var context = DbContextFactory.NewContext<VgFinalContext>();
            IQueryable<BallotMeasureF> query = context.BallotMeasureFs;

            if (filter != null)
            {
                // The expression is passed to IQueryable.Where, so it becomes part of the database
                // query rather than an in-memory filter.
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                // RemoveEmptyEntries drops blank segments, so "ElecKNavigation,,X" yields two
                // paths, but spaces are not trimmed and " X" is passed on as written.
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }
            // No tracking is needed because the entities are only read and mapped, and the context
            // is disposed right after.
            var dbResults = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<BallotMeasureF>, IEnumerable<BallotMeasureModel>>(dbResults);
        }
        /// <summary>
        /// Finds all resources; Select All
        /// </summary>
        /// <returns>IEnumerable of VgFinalBallotMeasureRecord</returns>
        public async Task<IEnumerable<VgFinalBallotMeasureRecord>> GetAsync(
            List<Expression<Func<BallotMeasureF, bool>>>? filterList = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VgFinalContext>();
            IQueryable<BallotMeasureF> query = context.BallotMeasureFs;

            // Each expression adds another Where, so the filters combine as AND; a null or empty
            // list returns every row.
            if (filterList != null && filterList.Count > 0)
            {
                foreach (Expression<Func<BallotMeasureF, bool>> filter in filterList)
                {
                    query = query.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }
            var dbResults = await query.AsNoTracking().ToListAsync();
            // Same query as the single-filter overload, but the rows map to
            // VgFinalBallotMeasureRecord instead of the model type.
            return _mapper.Map<List<BallotMeasureF>, IEnumerable<VgFinalBallotMeasureRecord>>(dbResults);
        }

        /// <summary>
        /// Finds all resources with Paging; Select All
        /// </summary>
        /// <returns>PagedResults of Model.VgFinal.BallotMeasureModel</returns>
        public async Task<PagedResults<BallotMeasureModel>> GetAsyncPaged<TKey>(
            List<Expression<Func<BallotMeasureF, bool>>>? filterList = null,
            Expression<Func<BallotMeasureF, TKey>>? orderBy = null,
            string includeProperties = "",
            int page = 1,
            int pageSize = 6
        )
        {
            await using var context = DbContextFactory.NewContext<VgFinalContext>();

            IQueryable<BallotMeasureF> query = context.BallotMeasureFs;

            if (filterList != null && filterList.Count > 0)
            {
                // Aggregate threads the query through each filter in turn, which gives the same
                // AND result as the loop in the non-paged overload.
                query = filterList.Aggregate(query, (current, filter) => current.Where(filter));
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                query = includeProperties.Split(',', StringSplitOptions.RemoveEmptyEntries)
                   .Aggregate(query, (current, includeProperty) => current.Include(includeProperty));
            }

            // A caller's key sorts first, with election day descending as the tie-breaker; without
            // one, the newest elections come first. A fixed order keeps Skip and Take returning
            // consistent pages.
            if (orderBy != null)
            {
                query = query.OrderBy(orderBy)
                    .ThenByDescending(can => can.ElecKNavigation.ElecDay);
            }
            else
            {
                query = query
                    .OrderByDescending(can => can.ElecKNavigation.ElecDay);
            }

            // With page 3 and pageSize 6, Skip(12) then Take(6) returns matching rows 13 through
            // 18 in the chosen order.
            var dbResults = await query
            .Skip((page - 1) * pageSize)
            .Take(pageSize)
            .ToListAsync();

            return new PagedResults<BallotMeasureModel>
            {
                PageSize = pageSize,
                Results = _mapper.Map<IEnumerable<BallotMeasureModel>>(dbResults),
                Page = page,
                TotalCount = query.Count()
            };
        }

        /// <summary>
        /// Finds a single resource by Pk
        /// </summary>
        /// <returns>Model.VgFinal.BallotMeasureModel</returns>
        public async Task<BallotMeasureModel> GetByIDAsync(
            int ID, string includeProperties = ""
        )
        {
            // Matches on the measure key alone, not the election key, so when rows with this key
            // exist under more than one election, whichever row the query returns first is used.
            Expression<Func<BallotMeasureF, bool>> filter = x => x.BallotMeasureK == ID;
            var result = await GetAsync(filter, includeProperties);

            if (result is null) return null;

            // No matching row gives null, because FirstOrDefault returns the default for an empty
            // sequence.
            return result.FirstOrDefault();
        }
        #endregion

        #region UPSERT

        /// <summary>
        /// Goes through UpsertAsync, so inserting a model whose keys already exist updates that row
        /// instead.
        /// </summary>
        public async Task InsertAsync(BallotMeasureModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }

        /// <summary>
        /// Likewise, updating a model whose keys are not found adds a new row.
        /// </summary>
        public async Task UpdateAsync(BallotMeasureModel entityToUpdate)
        {
            await UpsertAsync(entityToUpdate);
        }

        public async Task UpsertAsync(BallotMeasureModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VgFinalContext>();

            // The lookup uses both the measure key and the election key; SingleOrDefaultAsync
            // throws if more than one row matches.
            BallotMeasureF itemToUpsert = await context.BallotMeasureFs
                .Where(x => x.BallotMeasureK == entityToUpsert.BallotMeasureK && x.ElecK == entityToUpsert.ElecK)
                .SingleOrDefaultAsync();

            if (itemToUpsert == null)
            {
                // No existing row: the model is mapped into a new entity that the context adds for
                // insertion.
                itemToUpsert = _mapper.Map<BallotMeasureF>(entityToUpsert);
                context.BallotMeasureFs.Add(itemToUpsert);
            }
            else
            {
                // Existing row: the mapper copies the model's values onto the tracked entity, and
                // Update marks it for saving.
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.BallotMeasureFs.Update(itemToUpsert);
            } 
            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                // Copies the entity's key back into the caller's model after the save, so a key
                // set during an insert reaches the caller.
                entityToUpsert.BallotMeasureK = itemToUpsert.BallotMeasureK;
            }
        }

        #endregion UPSERT

        #region Delete

        /// <summary>
        /// Delete looks the row up by its measure key and saves only when a row was found, so an
        /// unknown ID does nothing.
        /// </summary>
        public void Delete(int ID)
        {
            using (VgFinalContext context = DbContextFactory.NewContext<VgFinalContext>())
            {
                // Matches on the measure key alone, so when rows with this key exist under several
                // elections, only the first one found is removed.
                BallotMeasureF? model = context.BallotMeasureFs.FirstOrDefault(x => x.BallotMeasureK == ID);
                if (model is not null)
                {
                    context.BallotMeasureFs.Remove(model);
                    context.SaveChanges();
                }
            }
        }

        public void Delete(BallotMeasureModel entityToDelete)
        {
            // Only BallotMeasureK is passed on; the model's ElecK plays no part in choosing the
            // row.
            Delete(entityToDelete.BallotMeasureK);
        }

        #endregion 

        #region Combo Box Queries

        #region BallotMeasureNote Combo Box Queries

        /// <summary>
        /// Get BallotMeasureNote for selected BallotMeasure
        /// </summary>
        public async Task<IEnumerable<BallotMeasureNoteModel>> GetBallotMeasureNotesForBallotMeasureAsync(
            BallotMeasureModel entity,
            Expression<Func<BallotMeasureNoteF, bool>>? filter = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VgFinalContext>();
            IQueryable<BallotMeasureNoteF> query = context.BallotMeasureNoteFs;
            // Restricts the notes to the given measure and election before the optional filter is
            // applied, so entity must not be null.
            query = query.Where(x => x.BallotMeasureK == entity.BallotMeasureK && x.ElecK == entity.ElecK);

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }
            var dbResults = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<BallotMeasureNoteF>, IEnumerable<BallotMeasureNoteModel>>(dbResults);
        }
        public async Task UpsertBallotMeasureNoteAsync(BallotMeasureNoteModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VgFinalContext>();

            // A note row is identified by its own key together with the election and measure keys
            // it belongs to.
            BallotMeasureNoteF itemToUpsert = await context.BallotMeasureNoteFs
                .Where(x => x.BallotMeasureNoteK == entityToUpsert.BallotMeasureNoteK && x.ElecK == entityToUpsert.ElecK && x.BallotMeasureK == entityToUpsert.BallotMeasureK)
                .SingleOrDefaultAsync();

            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<BallotMeasureNoteF>(entityToUpsert);
                context.BallotMeasureNoteFs.Add(itemToUpsert);
            }
            else
            {
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.BallotMeasureNoteFs.Update(itemToUpsert);
            }
            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                // As with the measure upsert, the saved note key is written back to the caller's
                // model.
                entityToUpsert.BallotMeasureNoteK = itemToUpsert.BallotMeasureNoteK;
            }
        }
        #endregion

        #region BallotMeasureEndorser Combo Box Queries

        /// <summary>
        /// Get BallotMeasureEndorser for selected BallotMeasure
        /// </summary>
        public async Task<IEnumerable<BallotMeasureEndorserModel>> GetBallotMeasureEndorsersForBallotMeasureAsync(
            BallotMeasureModel entity,
            Expression<Func<BallotMeasureEndorserF, bool>>? filter = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VgFinalContext>();
            IQueryable<BallotMeasureEndorserF> query = context.BallotMeasureEndorserFs;
            // Same restriction as for notes: endorsers of the given measure and election only.
            query = query.Where(x => x.BallotMeasureK == entity.BallotMeasureK && x.ElecK == entity.ElecK);

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }
            var dbResults = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<BallotMeasureEndorserF>, IEnumerable<BallotMeasureEndorserModel>>(dbResults);
        }
        public async Task UpsertBallotMeasureEndorserAsync(BallotMeasureEndorserModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VgFinalContext>();

            // Matches on the endorser key plus the measure and election keys; SingleOrDefaultAsync
            // throws if more than one row matches.
            BallotMeasureEndorserF itemToUpsert = await context.BallotMeasureEndorserFs
                .Where(x => x.BallotMeasureEndorserK == entityToUpsert.BallotMeasureEndorserK && x.BallotMeasureK == entityToUpsert.BallotMeasureK && x.ElecK == entityToUpsert.ElecK)
                .SingleOrDefaultAsync();

            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<BallotMeasureEndorserF>(entityToUpsert);
                context.BallotMeasureEndorserFs.Add(itemToUpsert);
            }
            else
            {
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.BallotMeasureEndorserFs.Update(itemToUpsert);
            }
            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                // Unlike the note and measure upserts, no key is copied back to entityToUpsert
                // after this save.
                await context.SaveChangesAsync();
            }
        }
        #endregion

        #endregion
    }
    #endregion
}
