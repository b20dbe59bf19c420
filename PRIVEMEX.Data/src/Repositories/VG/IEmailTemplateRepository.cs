using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Db.VG;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for reading, deleting and updating email templates; filters are written against the
    /// EmailTemplateT entity, while callers receive EmailTemplateModel.
    /// </summary>
    public interface IEmailTemplateRepository
    {
        void Delete(EmailTemplateModel entityToDelete);
        void Delete(int ID);
        Task<IEnumerable<EmailTemplateModel>> GetAsync(List<Expression<Func<EmailTemplateT, bool>>>? filterList = null, string includeProperties = "");
        Task<IEnumerable<EmailTemplateModel>> GetAsync(Expression<Func<EmailTemplateT, bool>>? filter = null, string includeProperties = "");
        Task<EmailTemplateModel> GetByID(int ID, string includeProperties = "");
        /// <summary>
        /// Picks the template for an event and person state; sendTo defaults to
        /// BothPersonAndPRIVEMEXContact when the caller leaves it out.
        /// </summary>
        Task<EmailTemplateModel> GetEmailTemplate(DbEnums.Event eventK, DbEnums.EmailIfPersIs persIs, DbEnums.EmailSendTo sendTo = DbEnums.EmailSendTo.BothPersonAndPRIVEMEXContact);
        Task<EmailTemplateModel> Update(EmailTemplateModel entityToUpdate);
    }
}
