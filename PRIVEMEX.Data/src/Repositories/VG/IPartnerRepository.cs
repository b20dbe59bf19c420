/*
 * Declares partner storage keyed by a string ID, with sync and async filtered reads, a synchronous
 * by-ID read, and insert and update but no delete. GetEndorsedCanKs returns plain int keys for one
 * partnerK rather than models.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IPartnerRepository
    {
        IEnumerable<PartnerModel> Get(Expression<Func<PartnerT, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<PartnerModel>> GetAsync(Expression<Func<PartnerT, bool>> filter = null, string includeProperties = "");
        Task<List<int>> GetEndorsedCanKs(string partnerK);
        PartnerModel GetByID(string id);
        Task Insert(PartnerModel entity);
        Task Update(PartnerModel entityToUpdate);
    }
}
