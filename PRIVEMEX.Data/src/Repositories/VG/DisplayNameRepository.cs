/*
 * Reads, saves and deletes donor rows (DonT) and returns them as DonorModel objects via
 * AutoMapper, opening a fresh VGContext per call and disposing it before returning. The class is
 * partial: the _mapper set here also serves the previous-search methods in
 * DisplayNameRepository.PreviousSearches.cs. Two GetAsync overloads cover donor reads, one taking
 * filter expressions and include paths, the other a list of donor keys.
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
    public partial class DisplayNameRepository : IDisplayNameRepository
    {
        private readonly IMapper _mapper;

        public DisplayNameRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Each read of this static property opens and disposes its own context just to get the
        /// database name.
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
        /// Get all DonorModel records or filter with a List of match criteria and include child sets.
        /// </summary>
        /// <returns>Task<IEnumerable<DonorModel>></returns>
        public async Task<IEnumerable<DonorModel>> GetAsync(List<Expression<Func<DonT, bool>>> filterList = null, string includeProperties = "")
        {
            // Filters are applied in order with Where and must all hold; include paths come from a
            // comma list with blanks dropped. Called with no arguments this is ambiguous with the
            // DonPrevSearchT overload, so pass a typed filter list.
            using var context = DbContextFactory.NewContext<VGContext>();
            IQueryable<DonT> query = context.DonTs;
            if (filterList != null && filterList.Count > 0)
            {
                foreach (Expression<Func<DonT, bool>> filter in filterList)
                {
                    query = query.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (string includeProperty in includeProperties.Split
                (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var list = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<DonT>, IEnumerable<DonorModel>>(list);
        }

        /// <summary>
        /// Get all DonorModel with IDs from list of donor keys in ids list
        /// </summary>
        /// <returns>Task<IEnumerable<DonorModel>></returns>
        public async Task<IEnumerable<DonorModel>> GetAsync(List<int?> donKList)
        {
            using var vgContext = DbContextFactory.NewContext<VGContext>();
            // Contains on the key list becomes a SQL IN test; keys with no row are simply absent
            // from the result, and unlike the filter overload no include paths are loaded.
            var donorTList = await vgContext.DonTs
                .Where(x => donKList.Contains(x.DonK))
                .ToListAsync();

            return _mapper.Map<List<DonT>, IEnumerable<DonorModel>>(donorTList);
        }


        /// <summary>
        /// Save this entity to the database.
        /// </summary>
        /// <returns>Task</returns>
        public async Task UpsertAsync(DonorModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            // A row with the model's DonK means update, otherwise insert; after saving, the stored
            // DonK is copied back to the model.
            var itemToUpsert = await context.DonTs.Where(t => t.DonK == entityToUpsert.DonK).FirstOrDefaultAsync();
            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<DonorModel, DonT>(entityToUpsert);
                context.DonTs.Add(itemToUpsert);
            }
            else
            {
                // Maps onto the tracked entity in place before marking it modified.
                _mapper.Map<DonorModel, DonT>(entityToUpsert, itemToUpsert);
                context.DonTs.Update(itemToUpsert);
            }
            if (context.Entry(itemToUpsert).State != EntityState.Deleted)
            {
                await context.SaveChangesAsync();
                entityToUpsert.DonK = itemToUpsert.DonK;
            }
        }

        public void Delete(DonorModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            // Finds by the model's DonK; a key with no row makes this a no-op.
            var item = context.DonTs.Find(entityToDelete.DonK);
            if (item != null)
            {
                context.DonTs.Remove(item);
                context.SaveChanges();
            }
        }
    }
}
