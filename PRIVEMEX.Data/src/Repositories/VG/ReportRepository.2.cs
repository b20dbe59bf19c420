using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class ReportRepository : GenericRespository<VG_Context>, IReportRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public ReportRepository(VG_Context context) : base(context)
        {
        }
        #endregion CTOR   =================================================================================================
    }
}
