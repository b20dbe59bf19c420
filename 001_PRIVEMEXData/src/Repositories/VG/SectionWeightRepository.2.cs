using System.Collections.Generic;
using System.Threading.Tasks;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for reading and updating section weights. It offers no insert or delete.
    /// </summary>
    public interface ISectionWeightRepository
    {
        /// <summary>
        /// Returns every section weight, with no filter.
        /// </summary>
        Task<IEnumerable<SectionWeightModel>> GetAsync();
        /// <summary>
        /// Updates one section weight.
        /// </summary>
        Task Update(SectionWeightModel entityToUpdate);
    }

    public partial class SectionWeightRepository : GenericRespository<VG_Context>, ISectionWeightRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public SectionWeightRepository(VG_Context context) : base(context)
        {
        }
        #endregion CTOR   =================================================================================================
    }
}
