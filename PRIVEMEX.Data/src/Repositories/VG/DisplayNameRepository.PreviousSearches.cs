/*
 * Handles donor previous-search rows (DonPrevSearchT) as part of DisplayNameRepository, using the
 * _mapper field set by the constructor in DisplayNameRepository.cs. GetAsync, UpsertAsync and
 * Delete follow the same one-context-per-call pattern as the donor methods, keyed by
 * DonPrevSearchK on the model and DonPrevSearchT1 on the entity. AddSearchWords records a donor's
 * search text only when its standardized form differs from the donor's own standardized Text and
 * no row with the same standardized words exists for that donor yet.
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
        /// <summary>
        /// This overload is chosen by the filter list's element type (DonPrevSearchT); filters are
        /// ANDed and comma-separated include paths are applied, blanks dropped.
        /// </summary>
        public async Task<IEnumerable<DonorPreviousSearchModel>> GetAsync(List<Expression<Func<DonPrevSearchT, bool>>> filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            IQueryable<DonPrevSearchT> query = context.DonPrevSearchTs;

            if (filterList != null && filterList.Count > 0)
            {
                foreach (Expression<Func<DonPrevSearchT, bool>> filter in filterList)
                {
                    query = query.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (string includeProperty in includeProperties.Split(new char[] { ',' }
                    , StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var list = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<DonPrevSearchT>, IEnumerable<DonorPreviousSearchModel>>(list);

        }

        public async Task UpsertAsync(DonorPreviousSearchModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            // The entity's key property DonPrevSearchT1 is compared with the model's
            // DonPrevSearchK; no match means insert.
            var itemToUpsert = await context.DonPrevSearchTs.Where(t => t.DonPrevSearchT1 == entityToUpsert.DonPrevSearchK).FirstOrDefaultAsync();
            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<DonorPreviousSearchModel, DonPrevSearchT>(entityToUpsert);
                context.DonPrevSearchTs.Add(itemToUpsert);
            }
            else
            {
                _mapper.Map<DonorPreviousSearchModel, DonPrevSearchT>(entityToUpsert, itemToUpsert);
                context.DonPrevSearchTs.Update(itemToUpsert);
            }
            // After saving, DonPrevSearchT1 is copied back to DonPrevSearchK so an inserted model
            // carries its new key.
            if (context.Entry(itemToUpsert).State != EntityState.Deleted)
            {
                await context.SaveChangesAsync();
                entityToUpsert.DonPrevSearchK = itemToUpsert.DonPrevSearchT1;
            }
        }

        public void Delete(DonorPreviousSearchModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>();
            // Find uses the primary key; an unknown key leaves the table unchanged.
            var item = context.DonPrevSearchTs.Find(entityToDelete.DonPrevSearchK);
            if (item != null)
            {
                context.DonPrevSearchTs.Remove(item);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Save each unique searchWord in the donPrevSearch table
        /// assigned to donor and check for uniqueness because of unique index.
        /// </summary>
        public async Task AddSearchWords(string searchWord, DonorModel donor)
        {
            if (searchWord.IsNullOrWhiteSpace())
            {
                return;
            }

            // Both the search text and the donor's Text go through
            // StringUtil.StandardizeSearchWords, so text differing only in what that method
            // normalizes counts as the donor's own name and is skipped.
            var standardized = StringUtil.StandardizeSearchWords(searchWord);
            if (standardized == StringUtil.StandardizeSearchWords(donor.Text))
            {
                //Don't need to save this to donprevsearch because just the same as display_name text
                return;
            }
            using var vgContext = DbContextFactory.NewContext<VGContext>();
            // Both sides are lowercased, so a stored standardized value differing only in letter
            // case from the new one counts as a duplicate for this donor and no row is added.
            var searches = await vgContext.DonPrevSearchTs.Where(x => x.DonK == donor.DonK && x.StandardizedSW.ToLower().Equals(standardized.ToLower()))
                .FirstOrDefaultAsync();

            if (searches == null)
            {
                // SearchWords keeps the caller's wording minus punctuation, while StandardizedSW
                // holds the form used for matching.
                vgContext.DonPrevSearchTs.Add(new DonPrevSearchT
                {
                    DonK = donor.DonK,
                    StandardizedSW = standardized,
                    SearchWords = StringUtil.RemovePunctuation(searchWord)
                });
            }

            // Runs even when nothing was added; with no pending changes the save writes nothing.
            await vgContext.SaveChangesAsync();
        }
    }
}
