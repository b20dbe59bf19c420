/*
 * Reads, saves and deletes CrmFormT rows through EF Core and hands callers CrmFormModel objects
 * mapped by AutoMapper. Every method opens its own VGContext from DbContextFactory and disposes it
 * before returning, so no tracked entity or connection outlives a call. Reads go through GetAsync,
 * which GetByIDAsync and the blocking GetByID reuse with a key filter. UpsertAsync looks up the
 * model's CrmFormK to choose between insert and update, then writes the stored key back onto the
 * model.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public class CrmFormRepository : ICrmFormRepository
    {
        private readonly IMapper _mapper;

        public CrmFormRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Each read of this static property creates a context just to get its database name, then
        /// disposes it.
        /// </summary>
        static public string DatabaseName
        {
            get
            {
                using var context = DbContextFactory.NewContext<VGContext>(300);
                return context.DatabaseName();
            }
        }

        /// <summary>
        /// Get all CrmFormModel records or filter with a List of match criteria and include child sets.
        /// </summary>
        /// <returns>IEnumerable<CrmFormModel></returns>
        public async Task<IEnumerable<CrmFormModel>> GetAsync(List<Expression<Func<CrmFormT, bool>>> filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            IQueryable<CrmFormT> query = context.CrmFormTs;
            // Each filter is chained with Where, so every one must match (logical AND); a null or
            // empty list returns all rows.
            if (filterList != null && filterList.Count > 0)
            {
                foreach (Expression<Func<CrmFormT, bool>> filter in filterList)
                {
                    query = query.Where(filter);
                }
            }

            // Include paths come as a comma-separated list; RemoveEmptyEntries drops blanks, so
            // "A,,B" includes A and B.
            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (string includeProperty in includeProperties.Split
                (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            // Rows are loaded without change tracking; the context is disposed on return, so these
            // entities are never saved through it.
            var list = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<CrmFormT>, IEnumerable<CrmFormModel>>(list);
        }

        /// <summary>
        /// Get a CrmFormModel because we know its primary key and child models
        /// </summary>
        /// <returns>CrmFormModel</returns>
        public CrmFormModel GetByID(int ID)
        {
            // Blocks the caller until GetByIDAsync finishes; Task.Run moves the async work to the
            // thread pool before waiting on it.
            return Task.Run(async () =>
            {
                return await GetByIDAsync(ID);
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get a CrmFormModel because we know its primary key and child models
        /// </summary>
        /// <returns>Task<CrmFormModel></returns>
        public async Task<CrmFormModel> GetByIDAsync(int ID)
        {
            var filterList = new List<Expression<Func<CrmFormT, bool>>> 
            {
                x => x.CrmFormK == ID 
            };

            // Reuses GetAsync with the single key filter; FirstOrDefault yields null when no row
            // has this CrmFormK.
            var models = await GetAsync(filterList);
            if (models == null)
            {
                return null;
            }
            return models.FirstOrDefault();
        }

        /// <summary>
        /// Save this entity to the database.
        /// </summary>
        /// <returns>Task</returns>
        public async Task UpsertAsync(CrmFormModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            // A row with the model's key means update; a key that matches no row means insert.
            var itemToUpsert = await context.CrmFormTs.Where(t => t.CrmFormK == entityToUpsert.CrmFormK).FirstOrDefaultAsync();
            if (itemToUpsert == null)
            {
                // CreationDate is set only on the insert path, in UTC.
                entityToUpsert.CreationDate = DateTime.UtcNow;
                //insert fails on null Edition
                if (entityToUpsert.Edition.IsNullOrEmpty())
                {
                    entityToUpsert.Edition = String.Empty;
                }
                itemToUpsert = _mapper.Map<CrmFormModel, CrmFormT>(entityToUpsert);
                context.CrmFormTs.Add(itemToUpsert);
            }
            else
            {
                // Copies the model's values onto the entity the context already tracks, then marks
                // it modified.
                _mapper.Map<CrmFormModel, CrmFormT>(entityToUpsert, itemToUpsert);
                context.CrmFormTs.Update(itemToUpsert);
            }
            // Saves unless the entity is marked Deleted, then copies the key back so a caller
            // inserting a new model learns the key the database assigned.
            if (context.Entry(itemToUpsert).State != EntityState.Deleted)
            {
                await context.SaveChangesAsync();
                entityToUpsert.CrmFormK = itemToUpsert.CrmFormK;
            }
        }

        /// <summary>
        /// Delete a record by primary key.
        /// </summary>
        /// <returns>void</returns>
        public void Delete(int ID)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            // Find looks up by primary key; an ID with no row is silently ignored.
            var entityToDelete = context.CrmFormTs.Find(ID);
            if (entityToDelete != null)
            {
                context.CrmFormTs.Remove(entityToDelete);
                context.SaveChanges();
            }
        }
        /// <summary>
        /// Only the model's CrmFormK is used to pick the row.
        /// </summary>
        public void Delete(CrmFormModel entityToDelete)
        {
            Delete(entityToDelete.CrmFormK);
        }
    }
}
