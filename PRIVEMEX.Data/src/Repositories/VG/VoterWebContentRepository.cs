/*
 * Reads, inserts or updates, and deletes two kinds of voter web content rows: whole content
 * entries and label/value pairs. It converts between database entities and models with the
 * injected AutoMapper instance. Every method takes a fresh VGContext from DbContextFactory and
 * disposes it when it returns, so no tracked entities are shared between calls and callers get
 * mapped models. Upserts look a row up by its key, then either copy selected fields onto the found
 * row or map a new one. They stamp UTC times and save, and save failures are logged and rethrown.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using EFCore.BulkExtensions;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Libs;
using Microsoft.EntityFrameworkCore;



namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract implemented by VoterWebContentRepository. Each entity kind has a matching set of
    /// query, upsert and delete members, with a synchronous Get alongside the async ones.
    /// </summary>
    public interface TalraRiaWebContentRepository
    {
        IEnumerable<VoterWebContentModel> Get(List<Expression<Func<VoterWebContentN, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<VoterWebContentModel>> GetAsync(List<Expression<Func<VoterWebContentN, bool>>> filterList = null, string includeProperties = "");
        void Upsert(VoterWebContentModel entityToUpsert);
        Task UpsertAsync(VoterWebContentModel entityToUpsert);
        Task DeleteAsync(VoterWebContentModel entityToDelete);
        IEnumerable<VoterWebContentKeyValuePairModel> Get(List<Expression<Func<VoterWebContentKeyValuePairN, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<VoterWebContentKeyValuePairModel>> GetAsync(List<Expression<Func<VoterWebContentKeyValuePairN, bool>>> filterList = null, string includeProperties = "");
        void Upsert(VoterWebContentKeyValuePairModel entityToUpsert);
        Task UpsertAsync(VoterWebContentKeyValuePairModel entityToUpsert);
        Task DeleteAsync(VoterWebContentKeyValuePairModel entityToDelete);
    }

    public partial class VoterWebContentRepository : TalraRiaWebContentRepository
    {
        /// <summary>
        /// Maps entities to models on reads and models to new entities on inserts; it is set once
        /// by the constructor.
        /// </summary>
        internal readonly IMapper _mapper;

        public VoterWebContentRepository(IMapper mapper)
        {
            _mapper = mapper;
        }


        public IEnumerable<VoterWebContentModel> Get(List<Expression<Func<VoterWebContentN, bool>>> filterList = null, string includeProperties = "")
        {
            // Blocks the calling thread until GetAsync finishes on the thread pool via Task.Run,
            // and any failure surfaces from Result wrapped in an AggregateException.
            return Task.Run(async () => await GetAsync(filterList, includeProperties)).Result;
        }

        public async Task<IEnumerable<VoterWebContentModel>> GetAsync(List<Expression<Func<VoterWebContentN, bool>>> filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<VoterWebContentN> query = context.VoterWebContentNs;

            // Filters are chained, so they combine with AND: passing x => x.A and x => x.B returns
            // only rows matching both, while a null or empty list returns the whole table.
            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                // includeProperties is a comma-separated list of navigation paths; "A,,B" gives
                // Include("A") then Include("B") because empty entries are dropped, but
                // surrounding spaces are not trimmed.
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            // The query runs here, before the context is disposed at the end of the method, and
            // mapping then works on the materialized list.
            var raw =  await query.ToListAsync();

            return _mapper.Map<List<VoterWebContentN>, IEnumerable<VoterWebContentModel>>(raw);
        }

        public async Task UpsertAsync(VoterWebContentModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            // SingleOrDefaultAsync returns null when the key is absent, which selects the insert
            // branch, and throws if more than one row has the key.
            var objToUpsert = await context.VoterWebContentNs.SingleOrDefaultAsync(x => x.VoterWebContentK == entityToUpsert.VoterWebContentK);

            if (objToUpsert != null)
            {
                // Only Text, Description and ModifiedBy are taken from the model on update;
                // CreatedDateTime and any other columns keep their stored values.
                objToUpsert.Text = entityToUpsert.Text;
                objToUpsert.Description = entityToUpsert.Description;
                objToUpsert.ModifiedBy = entityToUpsert.ModifiedBy;
                objToUpsert.ModifiedDateTime = DateTime.UtcNow;
                context.VoterWebContentNs.Update(objToUpsert);
            }
            else
            {
                // A new row gets every mapped field from the model, with both timestamps then
                // overwritten by the current UTC time.
                objToUpsert = _mapper.Map<VoterWebContentModel, VoterWebContentN>(entityToUpsert);
                objToUpsert.CreatedDateTime = DateTime.UtcNow;
                objToUpsert.ModifiedDateTime = DateTime.UtcNow;
                context.VoterWebContentNs.Add(objToUpsert);
            }

            // Saves only when the entry is in a state other than Unchanged; a failed save is
            // logged through StaticLog and then rethrown so the caller still sees the exception.
            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                }
                catch (Exception e)
                {
                    await StaticLog.LogException(e);
                    throw;
                }
            }
        }

        public async Task DeleteAsync(VoterWebContentModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            // A missing key makes the delete a no-op, and unlike in the upserts, save errors here
            // propagate without being logged.
            var objToDelete = await context.VoterWebContentNs.Where(x => x.VoterWebContentK == entityToDelete.VoterWebContentK).SingleOrDefaultAsync();

            if (objToDelete != null)
            {
                context.VoterWebContentNs.Remove(objToDelete);

                await context.SaveChangesAsync();
            }
        }







        /// <summary>
        /// Same blocking wrapper as the content Get, for the key-value pair overload.
        /// </summary>
        public IEnumerable<VoterWebContentKeyValuePairModel> Get(List<Expression<Func<VoterWebContentKeyValuePairN, bool>>> filterList = null, string includeProperties = "")
        {
            return Task.Run(async () => await GetAsync(filterList, includeProperties)).Result;
        }

        /// <summary>
        /// Same filter and include handling as the content GetAsync, run against the key-value pair
        /// table.
        /// </summary>
        public async Task<IEnumerable<VoterWebContentKeyValuePairModel>> GetAsync(List<Expression<Func<VoterWebContentKeyValuePairN, bool>>> filterList = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            IQueryable<VoterWebContentKeyValuePairN> query = context.VoterWebContentKeyValuePairNs;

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

            var raw = await query.ToListAsync();

            return _mapper.Map<List<VoterWebContentKeyValuePairN>, IEnumerable<VoterWebContentKeyValuePairModel>>(raw);
        }

        public async Task UpsertAsync(VoterWebContentKeyValuePairModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            var objToUpsert = await context.VoterWebContentKeyValuePairNs.SingleOrDefaultAsync(x => x.VoterWebContentKeyValuePairK == entityToUpsert.VoterWebContentKeyValuePairK);

            if (objToUpsert != null)
            {
                // Only Label, Value and ModifiedBy change on update, so CreatedDateTime and other
                // stored columns are preserved.
                objToUpsert.Label = entityToUpsert.Label;
                objToUpsert.Value = entityToUpsert.Value;
                objToUpsert.ModifiedBy = entityToUpsert.ModifiedBy;
                objToUpsert.ModifiedDateTime = DateTime.UtcNow;
                context.VoterWebContentKeyValuePairNs.Update(objToUpsert);
            }
            else
            {
                objToUpsert = _mapper.Map<VoterWebContentKeyValuePairModel, VoterWebContentKeyValuePairN>(entityToUpsert);
                objToUpsert.CreatedDateTime = DateTime.UtcNow;
                objToUpsert.ModifiedDateTime = DateTime.UtcNow;
                context.VoterWebContentKeyValuePairNs.Add(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                    // Copies the key from the saved entity back onto the caller's model, so after
                    // inserting a new pair the model carries the stored key; the content upsert
                    // has no such step.
                    entityToUpsert.VoterWebContentKeyValuePairK = objToUpsert.VoterWebContentKeyValuePairK;
                }
                catch (Exception e)
                {
                    await StaticLog.LogException(e);
                    throw;
                }
            }
        }

        public async Task DeleteAsync(VoterWebContentKeyValuePairModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>();

            // An absent key leaves the table untouched and the method returns without saving.
            var objToDelete = await context.VoterWebContentKeyValuePairNs.SingleOrDefaultAsync(x => x.VoterWebContentKeyValuePairK == entityToDelete.VoterWebContentKeyValuePairK);

            if (objToDelete != null)
            {
                context.VoterWebContentKeyValuePairNs.Remove(objToDelete);

                await context.SaveChangesAsync();
            }
        }












    }
}
