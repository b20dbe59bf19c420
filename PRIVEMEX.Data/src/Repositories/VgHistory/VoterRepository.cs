/*
 * Holds the mapper that every part of VoterRepository uses and provides voter reads, upsert and
 * delete against the VgHistory database. Every method opens its own context and disposes it on
 * return. GetAsync loads voters with optional filter and includes; GetLimitedAsync instead
 * attaches only each voter's newest visit and newest address before mapping. GetByID and
 * GetByIDAsync reuse GetAsync with a key filter, and the Delete overloads both end in the ID-based
 * removal.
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
        /// <summary>
        /// Set once in the constructor and read by the methods in every file of this partial class.
        /// </summary>
        internal readonly IMapper _mapper;

        public VoterRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public async Task<IEnumerable<VoterModel>> GetAsync(Expression<Func<VoterT, bool>> filter = null,
            string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            IQueryable<VoterT> query = context.VoterTs;
            if (filter != null)
            {
                _mapper.Map<Expression<Func<VoterT, bool>>>(filter); // force preloading because it's not ready to map in proper order
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
                foreach (var includeProperty in includeProperties.Split(new[] { ',' },
                             StringSplitOptions.RemoveEmptyEntries)) query = query.Include(includeProperty);

            IEnumerable<VoterModel> rtn = new List<VoterModel>();

            try
            {
                var data = await query.AsNoTracking().ToListAsync();
                rtn = _mapper.Map<List<VoterT>, IEnumerable<VoterModel>>(data);
            }
            catch (Exception e)
            {
                await StaticLog.LogException(e);
            }

            return rtn;
        }

        /// <summary>
        /// Runs one query for the voters plus two per voter, so three matching voters cost seven
        /// round trips; no include paths are accepted.
        /// </summary>
        public async Task<IEnumerable<VoterModel>> GetLimitedAsync(Expression<Func<VoterT, bool>> filter = null)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            IQueryable<VoterT> query = context.VoterTs;
            if (filter != null)
            {
                _mapper.Map<Expression<Func<VoterT, bool>>>(filter); // force preloading because it's not ready to map in proper order
                query = query.Where(filter);
            }

            IEnumerable<VoterModel> rtn = new List<VoterModel>();

            try
            {
                var data = await query.AsNoTracking().ToListAsync();
                // The loaded voters are untracked, so assigning their collections here only shapes
                // what the mapper sees and writes nothing back.
                foreach (var voter in data)
                {
                    // Orders by TimeStamp descending and keeps one row, giving a list of zero or
                    // one visits holding the newest.
                    voter.VisitTs = context.VisitTs.Where(x => x.VoterK == voter.VoterK)
                        .OrderByDescending(x => x.TimeStamp).Take(1).ToList();
                    // Same pattern for addresses, keeping the one with the latest LookupTime.
                    voter.VoterAddrTs = context.VoterAddrTs.Where(x => x.VoterK == voter.VoterK)
                        .OrderByDescending(x => x.LookupTime).Take(1).ToList();
                }

                rtn = _mapper.Map<List<VoterT>, IEnumerable<VoterModel>>(data);
            }
            catch (Exception e)
            {
                await StaticLog.LogException(e);
            }

            return rtn;
        }

        /// <summary>
        /// Runs the async lookup on the thread pool and blocks the calling thread until it
        /// finishes.
        /// </summary>
        public VoterModel GetByID(int ID)
        {
            var task = Task.Run(async () => { return await this.GetByIDAsync(ID); });
            return task.GetAwaiter().GetResult();
        }

        public async Task<VoterModel> GetByIDAsync(int ID)
        {
            Expression<Func<VoterT, bool>> filter = x => x.VoterK == ID;
            var result = await this.GetAsync(filter);
            if (result == null) return null;
            // Returns null when no voter has that key, and also when the query failed and GetAsync
            // logged the error.
            return result.FirstOrDefault();
        }

        public async Task<int> UpsertAsync(VoterModel entityToUpsert)
        {
            // await using disposes the context asynchronously once the method completes.
            await using var context = DbContextFactory.NewContext<VgHistoryContext>();
            var itemToUpsert =
                await context.VoterTs.Where(t => t.VoterK == entityToUpsert.VoterK).FirstOrDefaultAsync();
            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<VoterModel, VoterT>(entityToUpsert);
                context.VoterTs.Add(itemToUpsert);
            }
            else
            {
                _mapper.Map(entityToUpsert, itemToUpsert);
                context.VoterTs.Update(itemToUpsert);
            }

            // Unlike the reads, a save failure here is rethrown unchanged, so callers see the
            // exception.
            try
            {
                // if key not defined (i.e., Adding), save changes and get new key
                if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
                {
                    await context.SaveChangesAsync();
                    // Copies the key back so callers holding the model see the value assigned on
                    // insert.
                    entityToUpsert.VoterK = itemToUpsert.VoterK;
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Returns the voter key, which for a new voter is the one assigned when it was saved.
            return entityToUpsert.VoterK;
        }

        public void Delete(int ID)
        {
            using var context = DbContextFactory.NewContext<VgHistoryContext>();
            // Find looks up the primary key; when no voter has that ID the method does nothing.
            var item = context.VoterTs.Find(ID);
            if (item != null)
            {
                context.VoterTs.Remove(item);
                // Saves synchronously, so the row is deleted before the method returns.
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Only the model's VoterK is used, so entityToDelete must not be null.
        /// </summary>
        public void Delete(VoterModel entityToDelete)
        {
            Delete(entityToDelete.VoterK);
        }
    }
}
