/*
 * Declares the subscriber history store contract. It covers email list subscribers and their
 * partner links, pending updates, marketing events, postcard mailings, a bulk-loaded subscriber
 * kind and one sync setting. Reads filter on stored entity types and return models, and the
 * filter's entity type selects the GetAsync overload. The main subscriber has both a synchronous
 * and an async upsert. Every delete here is async.
 */
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models.VgHistory;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using AutoMapper;

namespace PRIVEMEX.Data.Repositories.VgHistory
{
    public interface ISubscriberRepository
    {
        IEnumerable<EmailListSubscriberModel> Get(List<Expression<Func<EmailListSubscriberT, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// take is an int that defaults to 0. It appears only on this subscriber read.
        /// </summary>
        Task<IEnumerable<EmailListSubscriberModel>> GetAsync(
            List<Expression<Func<EmailListSubscriberT, bool>>> filterList = null, string includeProperties = "", int take = 0);
        /// <summary>
        /// Partner reads require a string partner key. The optional filter list is named filters
        /// here, not filterList.
        /// </summary>
        Task<IEnumerable<EmailListSubscriberModel>> GetForPartnerAsync(string partnerK, List<Expression<Func<EmailListSubscriberT, bool>>> filters = null);
        void Upsert(EmailListSubscriberModel entityToUpsert);
        Task UpsertAsync(EmailListSubscriberModel entityToUpsert);
        Task DeleteAsync(EmailListSubscriberModel entityToDelete);
        Task<IEnumerable<EmailListSubscriberPartnerModel>> GetAsync(Expression<Func<EmailListSubscriberPartnerR, bool>> filter = null,
           string includeProperties = "");
        Task InsertAsync(EmailListSubscriberPartnerModel entityToUpsert);
        Task DeleteAsync(EmailListSubscriberPartnerModel entityToDelete);
        /// <summary>
        /// Returns one SubscriberSyncSettingModel rather than a sequence, and the setting has only
        /// UpdateAsync, with no insert or delete. A bare GetAsync() call binds to this overload,
        /// because C# prefers a method that needs no omitted optional arguments. Such a call
        /// returns the sync setting, not a subscriber list.
        /// </summary>
        Task<SubscriberSyncSettingModel> GetAsync();
        Task UpdateAsync(SubscriberSyncSettingModel entityToUpsert);

        Task<IEnumerable<EmailListSubscriberUpdatePendingModel>> GetAsync(List<Expression<Func<EmailListSubscriberUpdatePendingT, bool>>> filterList = null, string includeProperties = "");
        Task UpsertAsync(EmailListSubscriberUpdatePendingModel entityToUpsert);
        Task DeleteAsync(EmailListSubscriberUpdatePendingModel entityToDelete);

        Task<IEnumerable<VirtuousSubscriberModel>> GetAsync(List<Expression<Func<VirtuousSubscriberW, bool>>> filterList = null, string includeProperties = "");
        Task UpsertAsync(VirtuousSubscriberModel entityToUpsert);
        /// <summary>
        /// InsertRange takes a List of models and returns a Task despite having no Async suffix.
        /// </summary>
        Task InsertRange(List<VirtuousSubscriberModel> entitiesToInsert);

        /// <summary>
        /// Marketing events and postcard mailings each have a single-filter read and a filter-list
        /// read. A plain null argument cannot choose between them, so it must be typed.
        /// </summary>
        Task<IEnumerable<EmailListSubscriberMarketingEventModel>> GetAsync(Expression<Func<EmailListSubscriberMarketingEventT, bool>> filter = null,
           string includeProperties = "");
        Task<IEnumerable<EmailListSubscriberMarketingEventModel>> GetAsync(List<Expression<Func<EmailListSubscriberMarketingEventT, bool>>> filterList = null,
            string includeProperties = "");
        Task UpsertAsync(EmailListSubscriberMarketingEventModel entityToUpsert);
        Task DeleteAsync(EmailListSubscriberMarketingEventModel entityToDelete);

        Task<IEnumerable<EmailListSubscriberPostcardMailingModel>> GetAsync(Expression<Func<EmailListSubscriberPostcardMailingT, bool>> filter = null,
           string includeProperties = "");
        Task<IEnumerable<EmailListSubscriberPostcardMailingModel>> GetAsync(List<Expression<Func<EmailListSubscriberPostcardMailingT, bool>>> filterList = null,
            string includeProperties = "");
        Task UpsertAsync(EmailListSubscriberPostcardMailingModel entityToUpsert);
        Task DeleteAsync(EmailListSubscriberPostcardMailingModel entityToDelete);
    }
}
