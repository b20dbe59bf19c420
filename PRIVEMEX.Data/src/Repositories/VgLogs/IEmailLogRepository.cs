/*
 * Declares data access for email logs and their recipients, recipient logs, event logs and test
 * addresses. For each record kind there is a GetAsync overload that takes a list of filter
 * expressions over its entity type, a synchronous and an asynchronous get-by-ID pair, an
 * UpsertAsync overload and a Delete that takes a model. Deletes are synchronous, while reads and
 * upserts are asynchronous, so callers mix both styles.
 */
using PRIVEMEX.Data.Db.VgLogs;
using PRIVEMEX.Data.Models.VgLogs;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgLogs
{
	public interface IEmailLogRepository
	{
        void Delete(EmailLogModel entityToDelete);
        void Delete(EmailRecipientLogModel entityToDelete);
        void Delete(EmailRecipientModel entityToDelete);
        /// <summary>
        /// This Delete takes a bare ID whose record kind its signature does not name, whereas
        /// DeleteEmailRecipient and DeleteEmailRecipientLog name theirs.
        /// </summary>
        void Delete(int ID);
        void Delete(EmailEventLogModel entityToDelete);
        void Delete(EmailTestAddressModel entityToDelete);
        void DeleteEmailRecipient(int ID);
        void DeleteEmailRecipientLog(int ID);
        /// <summary>
        /// All five GetAsync overloads default every parameter, so a call with no arguments is
        /// ambiguous and will not compile; pass a filter list typed to the wanted entity, for
        /// example a List of Expression&lt;Func&lt;EmailLogT, bool&gt;&gt;.
        /// </summary>
        Task<IEnumerable<EmailLogModel>> GetAsync(List<Expression<Func<EmailLogT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<EmailRecipientLogModel>> GetAsync(List<Expression<Func<EmailRecipientLogT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<EmailRecipientModel>> GetAsync(List<Expression<Func<EmailRecipientT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<EmailEventLogModel>> GetAsync(List<Expression<Func<EmailEventLogT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<EmailTestAddressModel>> GetAsync(List<Expression<Func<EmailTestAddressT, bool>>> filterList = null, string includeProperties = "");
        EmailLogModel GetByID(int ID);
        Task<EmailLogModel> GetByIDAsync(int ID);
        EmailEventLogModel GetEmailEventLogByID(int ID);
        Task<EmailEventLogModel> GetEmailEventLogByIDAsync(int ID);
        EmailRecipientModel GetEmailRecipientByID(int ID);
        Task<EmailRecipientModel> GetEmailRecipientByIDAsync(int ID);
        EmailRecipientLogModel GetEmailRecipientLogByID(int ID);
        Task<EmailRecipientLogModel> GetEmailRecipientLogByIDAsync(int ID);
        EmailTestAddressModel GetTestEmailByID(int ID);
        Task<EmailTestAddressModel> GetTestEmailByIDAsync(int ID);
        Task UpsertAsync(EmailLogModel entityToUpsert);
        Task UpsertAsync(EmailRecipientLogModel entityToUpsert);
        Task UpsertAsync(EmailRecipientModel entityToUpsert);
        Task UpsertAsync(EmailEventLogModel entityToUpsert);
        Task UpsertAsync(EmailTestAddressModel entityToUpsert);
    }
}
