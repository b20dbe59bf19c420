/*
 * Sets up the race repository over VG_Context; it adds nothing beyond the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class RaceRepository : GenericRespository<VG_Context>, IRaceRepository
    {
        #region CTOR ======================================================================================================
        /// <summary>
        /// Hands the context to the base repository, which does all race data access.
        /// </summary>
        public RaceRepository(VG_Context context) : base(context) { }
        #endregion CTOR   =================================================================================================
    }
}
