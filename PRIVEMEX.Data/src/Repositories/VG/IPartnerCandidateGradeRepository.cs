/*
 * Declares async query, upsert and delete for PartnerGradeOverrideModel, with filters written
 * against PartnerGrOverT and an include string that defaults to empty.
 */
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IPartnerCandidateGradeRepository
    {
        Task Delete(PartnerGradeOverrideModel entityToDelete);
        Task<IEnumerable<PartnerGradeOverrideModel>> GetAsync(Expression<Func<PartnerGrOverT, bool>> filter = null, string includeProperties = "");
        Task UpsertAsync(PartnerGradeOverrideModel entityToUpsert);
    }
}
