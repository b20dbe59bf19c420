/*
 * Reads and writes subscriber, prayer-cycle and prayer rows through Entity Framework Core, and
 * maps between entities and models with AutoMapper. Each method opens its own context from
 * DbContextFactory and disposes it before returning, so calls share no tracked state; the mapper
 * is the only field. Every read follows one path: start from a DbSet, AND in each filter, add the
 * comma-separated includes, run the query untracked, then map the list. Subscribers are matched on
 * email address, and the synchronous GetByID and Delete(model) forward to the other members.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.PFL;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.PFL;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.PFL
{
    public class PflRepository : IPflRepository
    {
        private readonly IMapper _mapper;

        public PflRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Static, so a new context is opened and disposed on every read of this property.
        /// </summary>
        public static string DatabaseName
        {
            get
            {
                using (var _context = DbContextFactory.NewContext<PFLContext>())
                {
                    return _context.DatabaseName();
                }
            }
        }

        // PflSubscriber
        public async Task<IEnumerable<PflSubscriberModel>> GetAsync(List<Expression<Func<SubscriberT, bool>>> filterList = null, string includeProperties = "")
        {
            using (var _context = DbContextFactory.NewContext<PFLContext>())
            {
                IQueryable<SubscriberT> query = _context.SubscriberTs;
                // A null or empty list adds no Where, so every subscriber row is returned.
                if (filterList != null && filterList.Count > 0)
                {
                    foreach (var filter in filterList)
                    {
                        // Chained Where calls combine with AND; with two filters, only rows
                        // matching both come back.
                        query = query.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    // RemoveEmptyEntries drops the blank between commas in "A,,B". Names are not
                    // trimmed, so each one must be written exactly as given.
                    foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                // The list is built inside the using block because the query cannot run once the
                // context is disposed. Tracking would add nothing, since the context ends here.
                var result = await query.AsNoTracking().ToListAsync();

                return _mapper.Map<List<SubscriberT>, IEnumerable<PflSubscriberModel>>(result);
            }
        }

        public PflSubscriberModel GetByID(string ID)
        {
            // Runs the async lookup on the thread pool and blocks the caller.
            // GetAwaiter().GetResult() rethrows the first exception itself rather than wrapping it
            // in an AggregateException.
            return Task.Run<PflSubscriberModel>(async () => { return await GetByIDAsync(ID); }).GetAwaiter().GetResult();
        }

        public async Task<PflSubscriberModel> GetByIDAsync(string ID)
        {
            List<Expression<Func<SubscriberT, bool>>> filterList = new List<Expression<Func<SubscriberT, bool>>>();
            // The ID argument is compared to EmailAddress, not to any other column.
            filterList.Add(x => x.EmailAddress == ID);
            // Loads the HowFoundKNavigation navigation along with each subscriber.
            string includeProperties = "HowFoundKNavigation";

            var results = await GetAsync(filterList, includeProperties);

            // FirstOrDefault gives null when no subscriber has that email.
            return (results == null) ? null : results.FirstOrDefault();
        }

        public async Task UpsertAsync(PflSubscriberModel entityToUpsert)
        {
            using (var _context = DbContextFactory.NewContext<PFLContext>())
            {
                // This query is tracked, unlike the reads, so that changes to the entity found
                // here can be saved.
                SubscriberT itemToUpsert = await _context.SubscriberTs
                 .Where(t => t.EmailAddress == entityToUpsert.EmailAddress)
                 .FirstOrDefaultAsync();

                if (itemToUpsert == null)
                {
                    // insert new item
                    itemToUpsert = _mapper.Map<PflSubscriberModel, SubscriberT>(entityToUpsert);
                    _context.SubscriberTs.Add(itemToUpsert);
                }
                else
                {
                    // update existing item
                    _mapper.Map<PflSubscriberModel, SubscriberT>(entityToUpsert, itemToUpsert);
                    _context.SubscriberTs.Update(itemToUpsert);
                }
                // SaveChangesAsync runs only when the entry is not Unchanged.
                if (_context.Entry(itemToUpsert).State != EntityState.Unchanged)
                {
                    await _context.SaveChangesAsync();
                    // Copies the saved entity's email back into the caller's model.
                    entityToUpsert.EmailAddress = itemToUpsert.EmailAddress;
                }
            }
        }

        public void Delete(string ID)
        {
            using (var _context = DbContextFactory.NewContext<PFLContext>())
            {
                // Find looks up by primary key and returns null when no row matches, so a missing
                // ID deletes nothing.
                SubscriberT deleteItem = _context.SubscriberTs.Find(ID);
                if (deleteItem != null)
                {
                    _context.SubscriberTs.Remove(deleteItem);
                    _context.SaveChanges();
                }
            }
        }

        public void Delete(PflSubscriberModel entityToDelete)
        {
            // Passes the model's email address as the key for the delete.
            this.Delete(entityToDelete.EmailAddress);
        }

        /// <summary>
        /// Same filter, include, untracked-read and map sequence, applied to prayer cycles.
        /// </summary>
        public async Task<IEnumerable<PrayerCycleModel>> GetAsync(List<Expression<Func<PrayerCycleT, bool>>> filterList = null, string includeProperties = "")
        {
            using (var _context = DbContextFactory.NewContext<PFLContext>())
            {
                IQueryable<PrayerCycleT> query = _context.PrayerCycleTs;
                if (filterList != null && filterList.Count > 0)
                {
                    foreach (var filter in filterList)
                    {
                        query = query.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                var result = await query.AsNoTracking().ToListAsync();

                return _mapper.Map<List<PrayerCycleT>, IEnumerable<PrayerCycleModel>>(result);
            }
        }

        /// <summary>
        /// Same pattern again, applied to prayers.
        /// </summary>
        public async Task<IEnumerable<PrayerModel>> GetAsync(List<Expression<Func<PrayerT, bool>>> filterList = null, string includeProperties = "")
        {
            using (var _context = DbContextFactory.NewContext<PFLContext>())
            {
                IQueryable<PrayerT> query = _context.PrayerTs;
                if (filterList != null && filterList.Count > 0)
                {
                    foreach (var filter in filterList)
                    {
                        query = query.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                var result = await query.AsNoTracking().ToListAsync();

                return _mapper.Map<List<PrayerT>, IEnumerable<PrayerModel>>(result);
            }
        }
    }
}
