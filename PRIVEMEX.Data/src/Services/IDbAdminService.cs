/*
 * Declares database administration: listing databases, backing one up on behalf of a signed-in
 * person, and reading report definitions along with their parameters, columns and properties.
 * Postcard reports are listed separately. BackupComplete uses a handler delegate type that is
 * declared on DbAdminService.
 */
using PRIVEMEX.Data.Db._Customization.Models.VG;
using PRIVEMEX.Data.Models.VG;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Services
{
    public interface IDbAdminService
    {
        event DbAdminService.BackupCompleteEventHandler BackupComplete;

        Task BackupDatabase(PRIVEMEX_Database vgDatabase, PersonModel signedIn);
        Task<List<PRIVEMEX_Database>> PRIVEMEX_Databases();
        /// <summary>
        /// getPartnerReports defaults to false, so a call without arguments asks for non-partner
        /// reports.
        /// </summary>
        Task<List<SqlReportModel>> PRIVEMEX_Reports(bool getPartnerReports = false, string includeProperties = "");
        Task<List<SqlReportParameterModel>> PRIVEMEX_ReportParameters(SqlReportModel report);
        Task<List<SqlReportColumnModel>> PRIVEMEX_ReportColumns(SqlReportModel report);
        Task<SqlReportProperties> PRIVEMEX_ReportProperties(SqlReportModel report);
        Task<List<SqlReportModel>> Postcard_Reports(string includeProperties = "");
    }
}
