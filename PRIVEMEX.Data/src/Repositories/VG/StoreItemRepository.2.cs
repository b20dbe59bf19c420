using AutoMapper.Execution;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class StoreItemRepository : GenericRespository<VG_Context>, IStoreItemRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public StoreItemRepository(VG_Context context) : base(context) { }
        #endregion CTOR   =================================================================================================
    }
}
