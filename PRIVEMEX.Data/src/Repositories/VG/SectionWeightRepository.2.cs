using System.Collections.Generic;
using System.Threading.Tasks;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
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
