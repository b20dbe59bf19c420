/*
 * Reads and writes cached lookup rows through Entity Framework. The row types are cache stats,
 * census, Cicero, translation, voting district, normalized address and search address records.
 * Every method opens its own context from DbContextFactory inside a using block and disposes it
 * before returning, so the only state shared between calls is the injected mapper. Reads build an
 * IQueryable and materialize it untracked. Writes load the row by key, then either map the model
 * onto the tracked entity or map a new entity and add it, and Insert and Update both funnel into
 * that one upsert path. Each synchronous Get blocks on its async twin.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgCache;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VgCache;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgCache
{
    /// <summary>
    /// Each region repeats the same shape for one table: a sync Get, an async GetAsync, a key
    /// lookup, Insert/Update/Upsert and Delete, with overloads told apart only by their entity and
    /// model parameter types.
    /// </summary>
    public class VgCacheRepository : PriveMexCacheRepository
    {
        /// <summary>
        /// Converts between database entity types and model types in both directions. It also
        /// copies a model onto an already loaded entity during updates, so which columns an update
        /// writes depends on this mapper's configuration.
        /// </summary>
        internal readonly IMapper _mapper;
        /// <summary>
        /// The mapper is the only dependency held by the instance; contexts are never kept, so one
        /// repository can be reused across calls without carrying tracked entities between them.
        /// </summary>
        public VgCacheRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Opens a short-lived context only to ask it for its database name, then disposes it.
        /// </summary>
        public string DatabaseName()
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                return context.DatabaseName();
            }
        }
        /// <summary>
        /// Sends the string to the database verbatim with no parameters and returns the count that
        /// ExecuteSqlRawAsync reports once the command finishes.
        /// </summary>
        public async Task<int> ExecuteSQLRaw(string sql)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                return await context.Database.ExecuteSqlRawAsync(sql);
            }
        }
        #region CacheStat
        /// <summary>
        /// Runs the async query on the thread pool and blocks the caller until it finishes;
        /// GetAwaiter().GetResult() rethrows the original exception rather than an
        /// AggregateException.
        /// </summary>
        public IEnumerable<CacheStatModel> GetCacheStat(Expression<Func<CacheStatT, bool>> filter = null, string includeProperties = "")
        {
            return Task.Run(async () =>
            {
                return await GetCacheStatAsync(filter, includeProperties);
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// A null filter returns every row. includeProperties is a comma-separated list of
        /// navigation names, and empty entries are dropped, so "A,,B" includes A and B. Names are
        /// passed untrimmed, so they must be written without spaces around the commas.
        /// </summary>
        public async Task<IEnumerable<CacheStatModel>> GetCacheStatAsync(Expression<Func<CacheStatT, bool>> filter = null, string includeProperties = "")
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                IQueryable<CacheStatT> query = context.CacheStatTs;
                if (filter != null)
                {
                    query = query.Where(filter);
                }
                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }
                // The list is materialized before the using block ends, because the query cannot
                // run once the context is disposed; AsNoTracking leaves the returned entities
                // detached, so changing them never reaches the database.
                var result = await query.AsNoTracking().ToListAsync();
                // Mapping happens while the context is still open, so lazy navigation access
                // during mapping would still have a live context.
                return _mapper.Map<List<CacheStatT>, IEnumerable<CacheStatModel>>(result);
            }
        }
        /// <summary>
        /// Looks up a row by CacheStatK while ignoring case on both sides.
        /// </summary>
        public CacheStatModel GetCacheStatByID(string id)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                // SingleOrDefault yields null when no key matches and throws when two keys differ
                // only by case, because both then match the lowered id.
                var objFromDb = context.CacheStatTs.Where(x => x.CacheStatK.ToLower() == id.ToLower()).AsNoTracking().SingleOrDefault();
                return _mapper.Map<CacheStatT, CacheStatModel>(objFromDb);
            }
        }

        /// <summary>
        /// Insert and Update behave identically; whether a row is created or changed depends only
        /// on whether CacheStatK already exists.
        /// </summary>
        public async Task InsertCacheStat(CacheStatModel entityToInsert)
        {
            await UpsertCacheStat(entityToInsert);
        }
        public async Task UpdateCacheStat(CacheStatModel entityToUpdate)
        {
            await UpsertCacheStat(entityToUpdate);
        }
        /// <summary>
        /// Unlike GetCacheStatByID, this lookup compares CacheStatK without lowering it.
        /// </summary>
        public async Task UpsertCacheStat(CacheStatModel entityToUpsert)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                var objFromDb = await context.CacheStatTs.SingleOrDefaultAsync(p => p.CacheStatK == entityToUpsert.CacheStatK);
                // The found entity is tracked, so mapping the model onto it lets the change
                // tracker detect which properties differ, and SaveChangesAsync writes only those.
                if (objFromDb != null)
                {
                    _mapper.Map(entityToUpsert, objFromDb);
                    await context.SaveChangesAsync();
                    return;
                }
                else
                {
                    #region Insert
                    var objToInsert = _mapper.Map<CacheStatT>(entityToUpsert);
                    context.CacheStatTs.Add(objToInsert);
                    await context.SaveChangesAsync();
                    // Copies the key from the saved entity back into the caller's model, so any
                    // value the database assigned on insert becomes visible to the caller.
                    entityToUpsert.CacheStatK = objToInsert.CacheStatK;
                    #endregion
                }
            }
        }

        /// <summary>
        /// Deletes by the model's CacheStatK alone; no other field of the model is consulted.
        /// </summary>
        public void DeleteCacheStat(CacheStatModel entityToDelete)
        {
            DeleteCacheStat(entityToDelete.CacheStatK);
        }
        /// <summary>
        /// Find searches by primary key; when nothing matches, the method returns without saving
        /// and raises no error.
        /// </summary>
        private void DeleteCacheStat(string ID)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                CacheStatT objFromDb = context.CacheStatTs.Find(ID);
                if (objFromDb != null)
                {
                    context.CacheStatTs.Remove(objFromDb);
                    context.SaveChanges();
                }
            }
        }
        #endregion
        #region CacheCensus

        /// <summary>
        /// Same blocking wrapper as GetCacheStat, but it takes a list of filters for census rows.
        /// </summary>
        public IEnumerable<CacheCensusModel> Get(List<Expression<Func<CacheCensusT, bool>>> filterList = null, string includeProperties = "")
        {
            return Task.Run(async () =>
            {
                return await GetAsync(filterList, includeProperties);
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Each filter adds its own Where, so the filters are combined with AND. For example, a
        /// filter on Benchmark == "a" and another on Vintage == "b" return only rows matching both.
        /// A null or empty list returns the whole table.
        /// </summary>
        public async Task<IEnumerable<CacheCensusModel>> GetAsync(List<Expression<Func<CacheCensusT, bool>>> filterList = null, string includeProperties = "")
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                IQueryable<CacheCensusT> query = context.CacheCensusTs;
                if (filterList != null)
                    if (filterList.Count > 0)
                        foreach (var filter in filterList)
                            query = query.Where(filter);
                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }
                var result = await query.AsNoTracking().ToListAsync();
                return _mapper.Map<List<CacheCensusT>, IEnumerable<CacheCensusModel>>(result);
            }
        }
        /// <summary>
        /// Find takes the composite key values positionally, so their order here (address,
        /// benchmark, vintage) must match the key order configured for CacheCensusT. A miss passes
        /// null to the mapper.
        /// </summary>
        public CacheCensusModel Find(string searchAddress, string benchmark, string vintage)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                var objFromDb = context.CacheCensusTs.Find(searchAddress, benchmark, vintage);
                return _mapper.Map<CacheCensusT, CacheCensusModel>(objFromDb);
            }
        }
        public async Task InsertAsync(CacheCensusModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }
        public async Task UpdateAsync(CacheCensusModel entityToUpdate)
        {
            await UpsertAsync(entityToUpdate);
        }
        /// <summary>
        /// The census key is the three-part tuple of SingleLineAddress, Benchmark and Vintage.
        /// </summary>
        public async Task UpsertAsync(CacheCensusModel entityToUpsert)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                var objFromDb = await context.CacheCensusTs.FindAsync(entityToUpsert.SingleLineAddress, entityToUpsert.Benchmark, entityToUpsert.Vintage);
                // On update, CacheDateTime is not refreshed; whatever the mapper copies from the
                // model is written, so an existing row keeps its original cache time unless the
                // model carries a different one.
                if (objFromDb != null)
                {
                    _mapper.Map(entityToUpsert, objFromDb);
                    await context.SaveChangesAsync();
                    return;
                }
                else
                {
                    #region Insert

                    // The timestamp is set on the caller's model before mapping, so the new entity
                    // receives it and the caller's object is changed as a side effect; any
                    // CacheDateTime the caller supplied is overwritten.
                    entityToUpsert.CacheDateTime = DateTime.UtcNow;
                    var objToInsert = _mapper.Map<CacheCensusT>(entityToUpsert);
                    context.CacheCensusTs.Add(objToInsert);
                    await context.SaveChangesAsync();

                    #endregion
                }
            }
        }


        /// <summary>
        /// Only the three key fields of the model are used to locate the row; when no row matches,
        /// nothing happens.
        /// </summary>
        public void Delete(CacheCensusModel entityToDelete)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                CacheCensusT objFromDb = context.CacheCensusTs.Find(entityToDelete.SingleLineAddress, entityToDelete.Benchmark, entityToDelete.Vintage);
                if (objFromDb != null)
                {
                    context.CacheCensusTs.Remove(objFromDb);
                    context.SaveChanges();
                }
            }
        }
        #endregion
        #region CacheCicero

        /// <summary>
        /// Blocking wrapper over the Cicero GetAsync overload; the overload is chosen by the
        /// filter's entity type.
        /// </summary>
        public IEnumerable<CacheCiceroModel> Get(List<Expression<Func<CacheCiceroT, bool>>> filterList = null, string includeProperties = "")
        {
            return Task.Run(async () =>
            {
                return await GetAsync(filterList, includeProperties);
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Same AND-combined filtering and comma-separated include handling as the census query,
        /// applied to the Cicero table.
        /// </summary>
        public async Task<IEnumerable<CacheCiceroModel>> GetAsync(List<Expression<Func<CacheCiceroT, bool>>> filterList = null, string includeProperties = "")
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                IQueryable<CacheCiceroT> query = context.CacheCiceroTs;

                if (filterList != null)
                    if (filterList.Count > 0)
                        foreach (var filter in filterList)
                            query = query.Where(filter);

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                var result = await query.AsNoTracking().ToListAsync();
                return _mapper.Map<List<CacheCiceroT>, IEnumerable<CacheCiceroModel>>(result);
            }
        }


        /// <summary>
        /// The Cicero key has seven parts, passed to Find in the order call type, state, city,
        /// address, zip, single-line address and district type. That order must match the
        /// configured key.
        /// </summary>
        public CacheCiceroModel Find(byte cacheApiCallTypeK, string state, string city,
            string address, string zip, string singleLineAddress, string districtType)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                var objFromDb = context.CacheCiceroTs.Find(cacheApiCallTypeK, state, city,
            address, zip, singleLineAddress, districtType);
                return _mapper.Map<CacheCiceroT, CacheCiceroModel>(objFromDb);
            }
        }

        public async Task InsertAsync(CacheCiceroModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }
        public async Task UpdateAsync(CacheCiceroModel entityToUpdate)
        {
            await UpsertAsync(entityToUpdate);
        }
        /// <summary>
        /// Mirrors the census upsert with the seven-part Cicero key: it updates in place when the
        /// row exists, and otherwise stamps CacheDateTime in UTC and inserts.
        /// </summary>
        public async Task UpsertAsync(CacheCiceroModel entityToUpsert)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                // The key values are read from the model in the same positional order that Find
                // and Delete use.
                var objFromDb = await context.CacheCiceroTs.FindAsync(entityToUpsert.CacheApiCallTypeK,
                    entityToUpsert.State, entityToUpsert.City,
                    entityToUpsert.Address, entityToUpsert.Zip,
                    entityToUpsert.SingleLineAddress, entityToUpsert.DistrictType);
                if (objFromDb != null)
                {
                    _mapper.Map(entityToUpsert, objFromDb);
                    await context.SaveChangesAsync();
                    return;
                }
                else
                {
                    #region Insert
                    // Only inserts get a cache time; updates leave CacheDateTime as the mapper
                    // copies it.
                    entityToUpsert.CacheDateTime = DateTime.UtcNow;
                    var objToInsert = _mapper.Map<CacheCiceroT>(entityToUpsert);
                    context.CacheCiceroTs.Add(objToInsert);
                    await context.SaveChangesAsync();
                    #endregion
                }
            }
        }


        /// <summary>
        /// Locates the row by the same seven key fields and removes it; a missing row is ignored.
        /// </summary>
        public void Delete(CacheCiceroModel entityToDelete)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                CacheCiceroT objFromDb = context.CacheCiceroTs.Find(entityToDelete.CacheApiCallTypeK, entityToDelete.State, entityToDelete.City,
                    entityToDelete.Address, entityToDelete.Zip,
                    entityToDelete.SingleLineAddress, entityToDelete.DistrictType);
                if (objFromDb != null)
                {
                    context.CacheCiceroTs.Remove(objFromDb);
                    context.SaveChanges();
                }
            }
        }
        #endregion
        #region CacheTranslation
        /// <summary>
        /// Blocking wrapper over the translation GetAsync overload.
        /// </summary>
        public IEnumerable<CacheTranslationModel> Get(List<Expression<Func<CacheTranslationT, bool>>> filterList = null, string includeProperties = "")
        {
            return Task.Run(async () =>
            {
                return await GetAsync(filterList, includeProperties);
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Same query-building steps as the other GetAsync overloads, applied to
        /// CacheTranslationTs.
        /// </summary>
        public async Task<IEnumerable<CacheTranslationModel>> GetAsync(List<Expression<Func<CacheTranslationT, bool>>> filterList = null, string includeProperties = "")
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                IQueryable<CacheTranslationT> query = context.CacheTranslationTs;

                if (filterList != null)
                    if (filterList.Count > 0)
                        foreach (var filter in filterList)
                            query = query.Where(filter);

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                var result = await query.AsNoTracking().ToListAsync();
                return _mapper.Map<List<CacheTranslationT>, IEnumerable<CacheTranslationModel>>(result);
            }
        }
        /// <summary>
        /// Unlike the other upserts, this one stamps audit times and catches save errors.
        /// </summary>
        public async Task UpsertAsync(CacheTranslationModel entityToUpsert)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                // The match is on CacheTranslationK with an ordinary query rather than Find.
                var objToUpsert = await context.CacheTranslationTs.SingleOrDefaultAsync(x => x.CacheTranslationK == entityToUpsert.CacheTranslationK);
                if (objToUpsert != null)
                {
                    // UpdatedAt is written onto the caller's model first, so the mapper carries
                    // the new time into the entity.
                    entityToUpsert.UpdatedAt = DateTime.UtcNow;
                    _mapper.Map(entityToUpsert, objToUpsert);
                    // Update marks the whole entity as modified, so every mapped column is
                    // written, not just the ones that changed.
                    context.CacheTranslationTs.Update(objToUpsert);
                }
                else
                {
                    // A new row gets identical CreatedAt and UpdatedAt values taken from two
                    // consecutive UtcNow reads.
                    entityToUpsert.CreatedAt = DateTime.UtcNow;
                    entityToUpsert.UpdatedAt = DateTime.UtcNow;
                    objToUpsert = _mapper.Map<CacheTranslationT>(entityToUpsert);
                    context.CacheTranslationTs.Add(objToUpsert);
                }
                // A failed save is logged through StaticLog and not rethrown, so the caller's task
                // completes normally either way.
                try
                {
                    await context.SaveChangesAsync();
                    // The key is copied back only after a successful save; after a failure the
                    // model keeps its previous CacheTranslationK.
                    entityToUpsert.CacheTranslationK = objToUpsert.CacheTranslationK;
                }
                catch (Exception e)
                {
                    await StaticLog.LogException(e);
                }
            }
        }
        /// <summary>
        /// Finds the row by CacheTranslationK with SingleOrDefault and removes it if present.
        /// </summary>
        public void Delete(CacheTranslationModel entityToDelete)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                CacheTranslationT objFromDb = context.CacheTranslationTs.SingleOrDefault(x => x.CacheTranslationK == entityToDelete.CacheTranslationK);
                if (objFromDb != null)
                {
                    context.CacheTranslationTs.Remove(objFromDb);
                    context.SaveChanges();
                }
            }
        }
        #endregion
        #region VotingDistrict
        /// <summary>
        /// Blocking wrapper over the voting district GetAsync overload.
        /// </summary>
        public IEnumerable<CacheVotingDistrictModel> Get(List<Expression<Func<CacheVotingDistrictT, bool>>> filterList = null, string includeProperties = "")
        {
            return Task.Run(async () =>
            {
                return await GetAsync(filterList, includeProperties);
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Same AND-combined filters and include handling as the other GetAsync overloads, over
        /// CacheVotingDistrictTs.
        /// </summary>
        public async Task<IEnumerable<CacheVotingDistrictModel>> GetAsync(List<Expression<Func<CacheVotingDistrictT, bool>>> filterList = null, string includeProperties = "")
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                IQueryable<CacheVotingDistrictT> query = context.CacheVotingDistrictTs;

                if (filterList != null)
                    if (filterList.Count > 0)
                        foreach (var filter in filterList)
                            query = query.Where(filter);

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                var result = await query.AsNoTracking().ToListAsync();
                return _mapper.Map<List<CacheVotingDistrictT>, IEnumerable<CacheVotingDistrictModel>>(result);
            }
        }


        /// <summary>
        /// Key order for Find is single-line address, time period, then office type; the int
        /// parameter lines up with the model's OfficeTypeK used by the upsert and delete.
        /// </summary>
        public CacheVotingDistrictModel Find(string singleLineAddress, string timePeriod, int officeType)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                var objFromDb = context.CacheVotingDistrictTs.Find(singleLineAddress, timePeriod, officeType);
                return _mapper.Map<CacheVotingDistrictT, CacheVotingDistrictModel>(objFromDb);
            }
        }

        public async Task InsertAsync(CacheVotingDistrictModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }
        public async Task UpdateAsync(CacheVotingDistrictModel entityToUpdate)
        {
            await UpsertAsync(entityToUpdate);
        }
        /// <summary>
        /// Both branches only stage changes; a single SaveChangesAsync after the if/else persists
        /// either the update or the insert.
        /// </summary>
        public async Task UpsertAsync(CacheVotingDistrictModel entityToUpsert)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                var objFromDb = await context.CacheVotingDistrictTs.FindAsync(entityToUpsert.SingleLineAddress, entityToUpsert.TimePeriod, entityToUpsert.OfficeTypeK);
                if (objFromDb != null)
                {
                    _mapper.Map(entityToUpsert, objFromDb);
                }
                else
                {
                    // As with census and Cicero, only a newly inserted row gets CacheDateTime set
                    // to the current UTC time.
                    entityToUpsert.CacheDateTime = DateTime.UtcNow;
                    var objToInsert = _mapper.Map<CacheVotingDistrictT>(entityToUpsert);
                    context.CacheVotingDistrictTs.Add(objToInsert);
                }

                // Save failures are logged and not rethrown, so callers cannot tell from the
                // returned task whether the row was stored.
                try
                {
                    await context.SaveChangesAsync();
                }
                catch (Exception e)
                {
                    await StaticLog.LogException(e);
                }
            }
        }


        /// <summary>
        /// Uses the model's three key fields; when no row matches, the method does nothing.
        /// </summary>
        public void Delete(CacheVotingDistrictModel entityToDelete)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                CacheVotingDistrictT objFromDb = context.CacheVotingDistrictTs.Find(entityToDelete.SingleLineAddress, entityToDelete.TimePeriod, entityToDelete.OfficeTypeK);
                if (objFromDb != null)
                {
                    context.CacheVotingDistrictTs.Remove(objFromDb);
                    context.SaveChanges();
                }
            }
        }
        #endregion

        #region NormalizedAddress
        /// <summary>
        /// Blocking wrapper over the normalized address GetAsync overload.
        /// </summary>
        public IEnumerable<NormalizedAddressModel> Get(List<Expression<Func<NormalizedAddressT, bool>>> filterList = null, string includeProperties = "")
        {
            return Task.Run(async () =>
            {
                return await GetAsync(filterList, includeProperties);
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Same query construction as the other GetAsync overloads, over NormalizedAddressTs.
        /// </summary>
        public async Task<IEnumerable<NormalizedAddressModel>> GetAsync(List<Expression<Func<NormalizedAddressT, bool>>> filterList = null, string includeProperties = "")
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                IQueryable<NormalizedAddressT> query = context.NormalizedAddressTs;

                if (filterList != null)
                    if (filterList.Count > 0)
                        foreach (var filter in filterList)
                            query = query.Where(filter);

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                var result = await query.AsNoTracking().ToListAsync();
                return _mapper.Map<List<NormalizedAddressT>, IEnumerable<NormalizedAddressModel>>(result);
            }
        }


        /// <summary>
        /// The address string itself is the primary key, so the lookup is an exact key match
        /// through Find.
        /// </summary>
        public NormalizedAddressModel FindNormalizedAddress(string address)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                var objFromDb = context.NormalizedAddressTs.Find(address);
                return _mapper.Map<NormalizedAddressT, NormalizedAddressModel>(objFromDb);
            }
        }

        public async Task InsertAsync(NormalizedAddressModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }
        public async Task UpdateAsync(NormalizedAddressModel entityToUpdate)
        {
            await UpsertAsync(entityToUpdate);
        }
        /// <summary>
        /// No timestamp is set on either branch; the stored row holds exactly what the mapper
        /// copies from the model.
        /// </summary>
        public async Task UpsertAsync(NormalizedAddressModel entityToUpsert)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                var objFromDb = await context.NormalizedAddressTs.FindAsync(entityToUpsert.NormalizedAddress);
                if (objFromDb != null)
                {
                    _mapper.Map(entityToUpsert, objFromDb);
                }
                else
                {
                    var objToInsert = _mapper.Map<NormalizedAddressT>(entityToUpsert);
                    context.NormalizedAddressTs.Add(objToInsert);
                }

                // Save failures are logged and not rethrown, like the translation and voting
                // district upserts.
                try
                {
                    await context.SaveChangesAsync();
                }
                catch (Exception e)
                {
                    await StaticLog.LogException(e);
                }
            }
        }


        /// <summary>
        /// Deletes by NormalizedAddress alone; a missing row is ignored.
        /// </summary>
        public void Delete(NormalizedAddressModel entityToDelete)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                NormalizedAddressT objFromDb = context.NormalizedAddressTs.Find(entityToDelete.NormalizedAddress);
                if (objFromDb != null)
                {
                    context.NormalizedAddressTs.Remove(objFromDb);
                    context.SaveChanges();
                }
            }
        }
        #endregion

        #region SearchAddress
        /// <summary>
        /// Blocking wrapper over the search address GetAsync overload.
        /// </summary>
        public IEnumerable<SearchAddressModel> Get(List<Expression<Func<SearchAddressT, bool>>> filterList = null, string includeProperties = "")
        {
            return Task.Run(async () =>
            {
                return await GetAsync(filterList, includeProperties);
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Same query construction as the other GetAsync overloads, over SearchAddressTs.
        /// </summary>
        public async Task<IEnumerable<SearchAddressModel>> GetAsync(List<Expression<Func<SearchAddressT, bool>>> filterList = null, string includeProperties = "")
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                IQueryable<SearchAddressT> query = context.SearchAddressTs;

                if (filterList != null)
                    if (filterList.Count > 0)
                        foreach (var filter in filterList)
                            query = query.Where(filter);

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                var result = await query.AsNoTracking().ToListAsync();
                return _mapper.Map<List<SearchAddressT>, IEnumerable<SearchAddressModel>>(result);
            }
        }


        /// <summary>
        /// Exact primary key lookup on the search address string.
        /// </summary>
        public SearchAddressModel FindSearchAddress(string address)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                var objFromDb = context.SearchAddressTs.Find(address);
                return _mapper.Map<SearchAddressT, SearchAddressModel>(objFromDb);
            }
        }

        public async Task InsertAsync(SearchAddressModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }
        public async Task UpdateAsync(SearchAddressModel entityToUpdate)
        {
            await UpsertAsync(entityToUpdate);
        }
        /// <summary>
        /// Same staged update-or-insert as the normalized address upsert, keyed on SearchAddress,
        /// with one save at the end.
        /// </summary>
        public async Task UpsertAsync(SearchAddressModel entityToUpsert)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                var objFromDb = await context.SearchAddressTs.FindAsync(entityToUpsert.SearchAddress);
                if (objFromDb != null)
                {
                    _mapper.Map(entityToUpsert, objFromDb);
                }
                else
                {
                    var objToInsert = _mapper.Map<SearchAddressT>(entityToUpsert);
                    context.SearchAddressTs.Add(objToInsert);
                }

                // Errors from the save are logged and not rethrown, so a failed write leaves the
                // table unchanged and the caller uninformed.
                try
                {
                    await context.SaveChangesAsync();
                }
                catch (Exception e)
                {
                    await StaticLog.LogException(e);
                }
            }
        }


        /// <summary>
        /// Locates the row by SearchAddress and removes it; when no row matches, the method does
        /// nothing.
        /// </summary>
        public void Delete(SearchAddressModel entityToDelete)
        {
            using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
            {
                SearchAddressT objFromDb = context.SearchAddressTs.Find(entityToDelete.SearchAddress);
                if (objFromDb != null)
                {
                    context.SearchAddressTs.Remove(objFromDb);
                    context.SaveChanges();
                }
            }
        }
        #endregion


    }
}
