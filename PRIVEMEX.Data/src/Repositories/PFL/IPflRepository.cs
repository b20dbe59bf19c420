/*
 * Declares subscriber operations keyed by a string ID: get, upsert and delete. Prayer cycles and
 * prayers are only read, through filtered GetAsync overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PRIVEMEX.Data.Db.PFL;
using PRIVEMEX.Data.Models.PFL;

namespace PRIVEMEX.Data.Repositories.PFL
{
    public interface IPflRepository
    {
        void Delete(PflSubscriberModel entityToDelete);
        void Delete(string ID);
        /// <summary>
        /// The three GetAsync overloads differ only in their filter's entity type, so GetAsync() or
        /// GetAsync(null) is ambiguous and needs a typed list.
        /// </summary>
        Task<IEnumerable<PflSubscriberModel>> GetAsync(List<Expression<Func<SubscriberT, bool>>> filterList = null, string includeProperties = "");
        PflSubscriberModel GetByID(string ID);
        Task<PflSubscriberModel> GetByIDAsync(string ID);
        Task UpsertAsync(PflSubscriberModel entityToUpsert);
        Task<IEnumerable<PrayerCycleModel>> GetAsync(List<Expression<Func<PrayerCycleT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<PrayerModel>> GetAsync(List<Expression<Func<PrayerT, bool>>> filterList = null, string includeProperties = "");
    }
}
