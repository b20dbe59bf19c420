/*
 * Reads and upserts voter address rows and visit-address link rows in the VgHistory database,
 * converting between entity and model types with the shared _mapper. Each method creates its own
 * context from DbContextFactory and disposes it on return, so no tracked entities carry over
 * between calls. The reads apply an optional filter and comma-separated include paths, load
 * without tracking, then map; an exception is logged and an empty list is returned. The upserts
 * look up the row by key, then either add a newly mapped entity or copy values onto the found one,
 * and save when the entry is not Unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VgHistory;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Repositories.VgHistory
{
    public partial class VoterRepository : TalraRiaRepository
    {
        #region Voter Address

        /// <summary>
        /// Include paths are split on commas with empty entries dropped, so "Voter,,Visits,"
        /// produces exactly two Include calls.
        /// </summary>
        public async Task<IEnumerable<VoterAddressModel>> GetAsync(
            Expression<Func<VoterAddrT, bool>> filter = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            IQueryable<VoterAddrT> query = context.VoterAddrTs;
            if (filter != null)
            {
                _mapper.Map<Expression<Func<VoterAddrT, bool>>>(filter); // force preloading because it's not ready to map in proper order
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
                foreach (var includeProperty in includeProperties.Split(new[] { ',' },
                             StringSplitOptions.RemoveEmptyEntries)) query = query.Include(includeProperty);

            // Starting from an empty list means a failed query still returns an empty sequence
            // rather than null.
            IEnumerable<VoterAddressModel> rtn = new List<VoterAddressModel>();

            try
            {
                var data = await query.AsNoTracking().ToListAsync();
                rtn = _mapper.Map<List<VoterAddrT>, IEnumerable<VoterAddressModel>>(data);
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so callers cannot tell a failed query
                // from one that matched no rows.
                await StaticLog.LogException(e);
            }

            return rtn;
        }

        /// <summary>
        /// Matches on VoterAddrK alone; a model whose key matches no existing row is inserted,
        /// otherwise the row with that key is overwritten.
        /// </summary>
        public async Task UpsertAsync(VoterAddressModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            var itemToUpsert = await context.VoterAddrTs
                .Where(t => t.VoterAddrK == entityToUpsert.VoterAddrK).FirstOrDefaultAsync();
            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<VoterAddressModel, VoterAddrT>(entityToUpsert);
                context.VoterAddrTs.Add(itemToUpsert);
            }
            else
            {
                // Maps onto the entity the context already tracks, so changed values are written
                // to that row and no second instance is attached.
                _mapper.Map(entityToUpsert, itemToUpsert);
                // Update marks the entity Modified, so the state check below passes and
                // SaveChanges runs in either branch.
                context.VoterAddrTs.Update(itemToUpsert);
            }

            // if key not defined (i.e., Adding), save changes and get new key
            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                // Writes the key back to the caller's model; after an insert this is the value the
                // database assigned.
                entityToUpsert.VoterAddrK = itemToUpsert.VoterAddrK;
            }
        }

        #endregion Voter Address

        #region Address Map

        /// <summary>
        /// Three GetAsync overloads differ only by filter type, so a caller picks this one by
        /// passing a filter typed on VisitAddrRT.
        /// </summary>
        public async Task<IEnumerable<VisitAddressModel>> GetAsync(
            Expression<Func<VisitAddrRT, bool>> filter = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            IQueryable<VisitAddrRT> query = context.VisitAddrRTs;
            if (filter != null)
            {
                _mapper.Map<Expression<Func<VisitAddrRT, bool>>>(filter); // force preloading because it's not ready to map in proper order
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
                foreach (var includeProperty in includeProperties.Split(new[] { ',' },
                             StringSplitOptions.RemoveEmptyEntries)) query = query.Include(includeProperty);

            // Empty default so a logged failure yields an empty result.
            IEnumerable<VisitAddressModel> rtn = new List<VisitAddressModel>();

            try
            {
                var data = await query.AsNoTracking().ToListAsync();
                rtn = _mapper.Map<List<VisitAddrRT>, IEnumerable<VisitAddressModel>>(data);
            }
            catch (Exception e)
            {
                await StaticLog.LogException(e);
            }

            return rtn;
        }

        /// <summary>
        /// Identifies the link row by the pair VoterAddrK and VisitK; both parts come from the
        /// model, so nothing is generated on insert.
        /// </summary>
        public async Task UpsertAsync(VisitAddressModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            var itemToUpsert = await context.VisitAddrRTs
                .Where(t => t.VoterAddrK == entityToUpsert.VoterAddrK && t.VisitK == entityToUpsert.VisitK)
                .FirstOrDefaultAsync();
            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<VisitAddressModel, VisitAddrRT>(entityToUpsert);
                context.VisitAddrRTs.Add(itemToUpsert);
            }
            else
            {
                // On an existing link only LookupTime is refreshed; the row's other columns keep
                // their stored values.
                itemToUpsert.LookupTime = entityToUpsert.LookupTime;
                context.VisitAddrRTs.Update(itemToUpsert);
            }

            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                // no identifiers to revert
            }
        }

        #endregion Address Map
    }
}
