using AutoMapper.Execution;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    ///     Repository for maniuplating the Singleton table
    /// </summary>
    /// <remarks>
    ///     The Singleton table is a general purpose collection of values that contain settings and other values 
    ///     that are used throughout out the application.
    ///     
    ///     Fetching the values in the Singleton table is relatively heavy.  As such, this repository is designed to allow
    ///     the fetching of the Singleton values one time, then recalling that value through a prescribed mechanic to 
    ///     get the value from memory instead of having to fecth it from the database.
    /// </remarks>
    public partial class SingletonRepository : GenericRespository<VG_Context>, ISingletonRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public SingletonRepository(VG_Context context) : base(context) { }
        #endregion CTOR   =================================================================================================
    }
}
