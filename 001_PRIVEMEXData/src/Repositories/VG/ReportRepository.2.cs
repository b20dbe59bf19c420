using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for report result rows.
    /// </summary>
    public interface IReportRepository
    {
        Task DeleteReportResult(ReportResultModel entityToDelete);
        /// <summary>
        /// The synchronous twin of GetReportResultAsync.
        /// </summary>
        IEnumerable<ReportResultModel> GetReportResult(Expression<Func<ReportResultT, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<ReportResultModel>> GetReportResultAsync(Expression<Func<ReportResultT, bool>> filter = null, string includeProperties = "");
        /// <summary>
        /// Returns null when no row has this key.
        /// </summary>
        Task<ReportResultModel> GetReportResultByID(int id);
        Task InsertReportResult(ReportResultModel entityToInsert);
        Task UpdateReportResult(ReportResultModel entityToUpdate);
    }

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
