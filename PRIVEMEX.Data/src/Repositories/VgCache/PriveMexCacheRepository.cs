/*
 * Declares the contract for a cache store that keeps several record kinds: statistics, census,
 * Cicero, normalized and search addresses, voting districts and translations. Each kind follows
 * one shape. Reads take LINQ expressions over a stored entity type such as CacheStatT and return a
 * model type such as CacheStatModel. Writes and deletes take the model. Most overloads differ only
 * in their filter or model type, so the argument type picks the record kind. Every insert, update
 * and upsert returns a Task to await, while every delete is synchronous and returns void.
 */
using PRIVEMEX.Data.Db.VgCache;
using PRIVEMEX.Data.Models.VgCache;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using AutoMapper;

namespace PRIVEMEX.Data.Repositories.VgCache
{
    public interface PriveMexCacheRepository
    {
        /// <summary>
        /// DatabaseName and ExecuteSQLRaw are the only members not tied to one record kind.
        /// ExecuteSQLRaw takes the SQL as a single string with no parameter list, so any values
        /// must already be written into the text.
        /// </summary>
        string DatabaseName();
        Task<int> ExecuteSQLRaw(string sql);
        /// <summary>
        /// Statistics are filtered by one expression, where the other kinds below take a list of
        /// expressions. The defaults are a null filter and an empty includeProperties string.
        /// </summary>
        IEnumerable<CacheStatModel> GetCacheStat(Expression<Func<CacheStatT, bool>> filter = null,
            string includeProperties = "");

        Task<IEnumerable<CacheStatModel>> GetCacheStatAsync(Expression<Func<CacheStatT, bool>> filter = null,
            string includeProperties = "");

        /// <summary>
        /// Looks up one statistic by a string key rather than by a filter.
        /// </summary>
        CacheStatModel GetCacheStatByID(string id);
        Task InsertCacheStat(CacheStatModel entityToInsert);
        Task UpdateCacheStat(CacheStatModel entityToUpdate);
        Task UpsertCacheStat(CacheStatModel entityToUpsert);
        /// <summary>
        /// Unlike the three awaited writes above, this delete returns void, so callers have no task
        /// to await or observe.
        /// </summary>
        void DeleteCacheStat(CacheStatModel entityToDelete);

        /// <summary>
        /// Because filterList defaults to null, a caller may pass no filters at all. Since several
        /// Get and GetAsync overloads have only optional parameters, a call must pass a filter of a
        /// concrete expression type to pick one.
        /// </summary>
        IEnumerable<CacheCensusModel> Get(List<Expression<Func<CacheCensusT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<CacheCensusModel>> GetAsync(List<Expression<Func<CacheCensusT, bool>>> filterList = null,
                    string includeProperties = "");
        /// <summary>
        /// Finds one census entry by the three-part key of search address, benchmark and vintage.
        /// It is synchronous, while the writes below are asynchronous.
        /// </summary>
        CacheCensusModel Find(string searchAddress, string benchmark, string vintage);
        Task InsertAsync(CacheCensusModel entityToInsert);
        Task UpdateAsync(CacheCensusModel entityToUpdate);
        Task UpsertAsync(CacheCensusModel entityToUpsert);
        void Delete(CacheCensusModel entityToDelete);

        void Delete(CacheCiceroModel entityToDelete);
        Task UpsertAsync(CacheCiceroModel entityToUpsert);
        Task UpdateAsync(CacheCiceroModel entityToUpdate);
        Task InsertAsync(CacheCiceroModel entityToInsert);
        /// <summary>
        /// Cicero entries are keyed on seven values: a byte call-type key, four address parts, a
        /// single-line address and a district type. None of them has a default, so a caller must
        /// supply every part.
        /// </summary>
        CacheCiceroModel Find(
            byte cacheApiCallTypeK, string state, string city, string address,
            string zip, string singleLineAddress, string districtType);
        Task<IEnumerable<CacheCiceroModel>> GetAsync(List<Expression<Func<CacheCiceroT, bool>>> filterList = null, string includeProperties = "");
        IEnumerable<CacheCiceroModel> Get(List<Expression<Func<CacheCiceroT, bool>>> filterList = null, string includeProperties = "");

        IEnumerable<NormalizedAddressModel> Get(List<Expression<Func<NormalizedAddressT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<NormalizedAddressModel>> GetAsync(List<Expression<Func<NormalizedAddressT, bool>>> filterList = null,
                    string includeProperties = "");
        Task InsertAsync(NormalizedAddressModel entityToInsert);
        Task UpdateAsync(NormalizedAddressModel entityToUpdate);
        Task UpsertAsync(NormalizedAddressModel entityToUpsert);
        void Delete(NormalizedAddressModel entityToDelete);
        /// <summary>
        /// Normalized and search addresses each get a differently named finder taking one address
        /// string. Two Find(string) overloads that differ only in return type could not both be
        /// declared.
        /// </summary>
        NormalizedAddressModel FindNormalizedAddress(string address);

        IEnumerable<SearchAddressModel> Get(List<Expression<Func<SearchAddressT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<SearchAddressModel>> GetAsync(List<Expression<Func<SearchAddressT, bool>>> filterList = null,
                    string includeProperties = "");
        SearchAddressModel FindSearchAddress(string address);
        Task InsertAsync(SearchAddressModel entityToInsert);
        Task UpdateAsync(SearchAddressModel entityToUpdate);
        Task UpsertAsync(SearchAddressModel entityToUpsert);
        void Delete(SearchAddressModel entityToDelete);

        IEnumerable<CacheVotingDistrictModel> Get(List<Expression<Func<CacheVotingDistrictT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<CacheVotingDistrictModel>> GetAsync(List<Expression<Func<CacheVotingDistrictT, bool>>> filterList = null,
                    string includeProperties = "");
        /// <summary>
        /// Voting district entries are found by single-line address, a time period string and an
        /// int office type.
        /// </summary>
        CacheVotingDistrictModel Find(string singleLineAddress, string timePeriod, int officeType);
        Task InsertAsync(CacheVotingDistrictModel entityToInsert);
        Task UpdateAsync(CacheVotingDistrictModel entityToUpdate);
        Task UpsertAsync(CacheVotingDistrictModel entityToUpsert);
        void Delete(CacheVotingDistrictModel entityToDelete);

        /// <summary>
        /// Translation entries have only an async read, an upsert and a delete. There is no
        /// synchronous Get and no Insert or Update for them.
        /// </summary>
        Task<IEnumerable<CacheTranslationModel>> GetAsync(List<Expression<Func<CacheTranslationT, bool>>> filterList = null,
                    string includeProperties = "");

        Task UpsertAsync(CacheTranslationModel entityToUpsert);
        void Delete(CacheTranslationModel entityToDelete);
    }
}
