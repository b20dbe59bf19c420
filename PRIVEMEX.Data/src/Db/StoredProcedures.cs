/*
 * Runs SQL Server stored procedures and raw commands through Entity Framework Core contexts and
 * maps the result sets to record types. Instance methods other than CandMatchGetPendingK reuse the
 * VGContext property when it is set, and otherwise create a VGContext with SqlTimeout that is
 * disposed after the query. Static methods and CandMatchGetPendingK always open their own context
 * with a fixed timeout. Commands are mostly built as text: string arguments are wrapped in single
 * quotes after doubling embedded quotes, and booleans are written as 1 or 0. Every query that
 * returns records uses AsNoTracking.
 */
using System;
using System.Threading.Tasks;
using PRIVEMEX.Data.Db.Context;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.Data.SqlClient;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db._Customization.Models;
using PRIVEMEX.Data.Db._Customization.Models.VG;
using PRIVEMEX.Data.Db.VgContribs;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Records.VGFinal;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Db._Customization;

using PRIVEMEX.Data.Records;
using VgCache = PRIVEMEX.Data.Db.VgCache;
using System.Threading;
using PRIVEMEX.Data.Models;

namespace PRIVEMEX.Data.Db
{

    public class StoredProcedures
    {
        /// <summary>
        /// When set, the caller owns this context's lifetime and the instance query methods run on
        /// it. When null, each call creates and disposes its own context.
        /// </summary>
        public VGContext VGContext { get; set; }
        /// <summary>
        /// Timeout passed to DbContextFactory.NewContext only when an instance method creates its
        /// own VGContext. Static methods pass fixed values instead.
        /// </summary>
        public int SqlTimeout { get; set; } = 180;

        public StoredProcedures()
        {

        }

        public StoredProcedures(int sqlTimeout)
        {
            this.SqlTimeout = sqlTimeout;
        }

        public StoredProcedures(VGContext context)
        {
            // A context given here keeps the default SqlTimeout, which goes unused while VGContext
            // is set.
            this.VGContext = context;
        }

        public async Task<List<DonByCanWithYearResult>> DonByCanWithYear(int candidatePersK, bool isFromCandidate)
        {
            // isFromCandidate is written as 1 or 0, so (42, true) gives EXEC Don_ByCan_WithYear
            // 42, 1.
            string StoredProcedureCommand = $"EXEC Don_ByCan_WithYear {candidatePersK}, {(isFromCandidate ? "1" : "0")}";

            List<DonByCanWithYearResult> _records;

            if (VGContext == null)
            {
                // The created context is disposed when this block ends, after ToListAsync has
                // materialized the list.
                using var context = DbContextFactory.NewContext<VGContext>(SqlTimeout);
                _records = await context.DonByCanWithYear.FromSqlRaw(StoredProcedureCommand).AsNoTracking().ToListAsync();
            }
            else
            {
                _records = await VGContext.DonByCanWithYear.FromSqlRaw(StoredProcedureCommand).AsNoTracking().ToListAsync();
            }

            return _records;
        }

        public async Task<List<DonLegDirectResult>> DonLegDirect(int candidatePersK, DateTime elecDay, bool isFromCandidate)
        {
            // The date comes from ToShortDateString, so its text follows the current culture's
            // short date pattern and carries no time part.
            string StoredProcedureCommand = $"EXEC Don_LegDirect2 {candidatePersK}, '{elecDay.ToShortDateString()}', {(isFromCandidate ? "1" : "0")}";

            List<DonLegDirectResult> _records;

            if (VGContext == null)
            {
                using var context = DbContextFactory.NewContext<VGContext>(SqlTimeout);
                _records = await context.DonLegDirect.FromSqlRaw(StoredProcedureCommand).AsNoTracking().ToListAsync();
            }
            else
            {
                _records = await VGContext.DonLegDirect.FromSqlRaw(StoredProcedureCommand).AsNoTracking().ToListAsync();
            }

            return _records;

        }

        public async Task<List<VerifyContribsResult>> VerifyContribs(int candidatePersK, int donK, bool isFromCandidate)
        {
            string StoredProcedureCommand = $"EXEC VerifyContribs {candidatePersK}, {donK}, {(isFromCandidate ? "1" : "0")}";

            List<VerifyContribsResult> _records;

            if (VGContext == null)
            {
                using var context = DbContextFactory.NewContext<VGContext>(SqlTimeout);
                _records = await context.VerifyContribs.FromSqlRaw(StoredProcedureCommand).AsNoTracking().ToListAsync();
            }
            else
            {
                _records = await VGContext.VerifyContribs.FromSqlRaw(StoredProcedureCommand).AsNoTracking().ToListAsync();
            }

            return _records;
        }

        public async Task<List<ScalarInt>> CandMatchGetPendingK(int candidatePersK, string stateK, string fullText, int maxToShow, CancellationTokenSource cancellationTokenSource)
        {
            // A null or empty stateK goes in as an unquoted SQL null. Otherwise it is quoted with
            // inner apostrophes doubled, so O'K becomes 'O''K'.
            if (string.IsNullOrEmpty(stateK))
            {
                stateK = "null";
            }
            else
            {
                stateK = "'" + stateK.Replace("'", "''") + "'";
            }

            // A null fullText interpolates as empty text, so the procedure then receives ''.
            fullText = fullText?.Replace("'", "''");

            // Always a new VgContribsContext with timeout 300, independent of VGContext and
            // SqlTimeout.
            using var vgContribsContext = DbContextFactory.NewContext<VgContribsContext>(300);
            string StoredProcedureCommand = $"EXEC CandMatch_GetPendingKs2 {candidatePersK}, {stateK}, '{fullText}', {maxToShow}";

            // The token is read from the passed source, so the source must not be null. Cancelling
            // it stops the query.
            var result = await vgContribsContext.ScalarIntValue.FromSqlRaw(StoredProcedureCommand).AsNoTracking().ToListAsync(cancellationTokenSource.Token);
            return result;
        }

        public async Task<List<DonFindEntityMatchesResult>> DonFindEntityMatches(string stateK, string searchText, bool includeMatched, bool searchNameOnly, int maxToShow, CancellationTokenSource cancellationTokenSource)
        {
            // A state key shorter than two characters, such as T, is treated like an empty one and
            // sent as SQL null.
            if (string.IsNullOrEmpty(stateK) || (stateK.Length < 2))
            {
                stateK = "null";
            }
            else
            {
                stateK = "'" + stateK.Replace("'", "''") + "'";
            }

            searchText = searchText?.Replace("'", "''");

            // Besides stateK and searchText, the two flags become 1 or 0 and maxToShow goes in
            // unquoted.
            string StoredProcedureCommand = $"EXEC Don_FindEntityMatches2 {stateK}, '{searchText}', {(includeMatched ? "1" : "0")}, {(searchNameOnly ? "1" : "0")}, {maxToShow}";
            List<DonFindEntityMatchesResult> _records;

            if (VGContext == null)
            {
                using var context = DbContextFactory.NewContext<VGContext>(SqlTimeout);
                _records = await context.DonFindEntityMatches.FromSqlRaw(StoredProcedureCommand).AsNoTracking().ToListAsync(cancellationTokenSource.Token);
            }
            else
            {
                _records = await VGContext.DonFindEntityMatches.FromSqlRaw(StoredProcedureCommand).AsNoTracking().ToListAsync(cancellationTokenSource.Token);
            }

            return _records;
        }

        public async static Task<List<ArticleImageLengthModel>> GetArticleImageLengthModel()
        {
            string storedProcedureCommand = "EXEC GetArticleImageLengthModel";
            
            // Opens its own context with timeout 360, the longest of the fixed values here.
            using var context = DbContextFactory.NewContext<VGContext>(360);
            var _records = await context.ArticleImageLength.FromSqlRaw(storedProcedureCommand).AsNoTracking().ToListAsync();
            return _records;
        }

        public async static Task CreateEmailListAcquisitionAddresses(int eventK, int creatorK, DateTime asOfDate)
        {
            // asOfDate is written as two-digit month and day with a four-digit year inside double
            // quotes. The command runs on the history context and no result is read.
            string sqlCommand = $"EXEC CreateEmailListAddresses {eventK}, {creatorK}, \"{asOfDate:MM/dd/yyyy}\"";

            using var context = DbContextFactory.NewContext<VgHistoryContext>(300);
            await context.Database.ExecuteSqlRawAsync(sqlCommand);
        }

        public async static Task CreatePostCardMailingAddresses(int creatorK, DateTime asOfDate, DateTime createdDate)
        {
            // createdDate uses its default ToString, so unlike asOfDate it includes the time of
            // day and follows the current culture.
            string sqlCommand = $"EXEC CreatePostCardMailingAddresses {creatorK}, \"{asOfDate:MM/dd/yyyy}\", \"{createdDate}\"";

            using var context = DbContextFactory.NewContext<VGContext>(300);
            await context.Database.ExecuteSqlRawAsync(sqlCommand);
        }

        public async static Task UpdateVoterK(int oldVoterK, int newVoterK)
        {
            // Both keys go in unquoted on the history context, and no row count or result is read.
            string sqlCommand = $"EXEC UpdateVoterK {oldVoterK}, {newVoterK}";

            using var context = DbContextFactory.NewContext<VgHistoryContext>(300);
            await context.Database.ExecuteSqlRawAsync(sqlCommand);
        }

        public async static Task DeleteElection(int elecK)
        {
            // Runs on a new VGContext with timeout 300, and nothing from the procedure is read
            // back.
            string sqlCommand = $"EXEC Elec_Delete {elecK}";

            using var vgContext = DbContextFactory.NewContext<VGContext>(300);
            await vgContext.Database.ExecuteSqlRawAsync(sqlCommand);
        }

        public async static Task<ElecT> CopyElection(int elecK)
        {
            string sqlCommand = $"EXEC Elec_Copy {elecK}";

            using var vgContext = DbContextFactory.NewContext<VGContext>(300);
            var records = await vgContext.ElecTs.FromSqlRaw(sqlCommand).AsNoTracking().ToListAsync();
            // Returns the first ElecT row the procedure yields, or null when it yields none.
            return records.FirstOrDefault();
        }

        public async static Task<string> RunReport(PersonModel person, string reportName, string resultTableName, string parameters, string partnerK = null)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            // The cache database name is VgCache followed by DbUtil.DatabaseSuffix, wrapped in
            // square brackets.
            string cacheDatabase = "[VgCache" + DbUtil.DatabaseSuffix + "]";
            reportName = reportName?.Replace("'", "''");
            resultTableName = resultTableName?.Replace("'", "''");
            parameters = parameters?.Replace("'", "''");
            // reportName is additionally wrapped in brackets inside its quoted literal, and
            // person.PersK goes in unquoted, so person must not be null.
            string sqlCommand = $"EXEC [Run_Report] '[{reportName}]', '{cacheDatabase}', '{resultTableName}', {person.PersK}, '{parameters}'";
            // partnerK is appended as a sixth quoted argument only when given; null keeps the
            // five-argument call.
            if (partnerK != null)
            {
                sqlCommand += ", '" + partnerK.Replace("'", "''") + "'";
            }
            List<RunReportResult> reportResult = new List<RunReportResult>();

            try
            {
                reportResult = await context.RunReport.FromSqlRaw(sqlCommand).AsNoTracking().ToListAsync();
            }
            catch
            {
                throw;
            }
            // Only the ReportData of the first returned row is handed back.
            return reportResult.FirstOrDefault().ReportData;
        }

        public async static Task TruncateTable(string databaseName, string tableName)
        {
            // Closing brackets are doubled so the name stays one bracketed identifier, so a]b
            // becomes [a]]b]. A null name yields [].
            tableName = tableName?.Replace("]", "]]");

            // databaseName is matched exactly and case-sensitively. Any other value, including
            // null, falls to default and does nothing.
            switch (databaseName)
            {
                case "VG":
                    // Each case opens a context for its own database with timeout 300 and disposes
                    // it before break.
                    using (var context = DbContextFactory.NewContext<VGContext>(300))
                    {
                        await context.Database.ExecuteSqlRawAsync("TRUNCATE TABLE [" + tableName + "]");
                    }
                    break;
                case "VgFinal":
                    using (var context = DbContextFactory.NewContext<VgFinalContext>(300))
                    {
                        await context.Database.ExecuteSqlRawAsync("TRUNCATE TABLE [" + tableName + "]");
                    }
                    break;
                case "VgHistory":
                    using (var context = DbContextFactory.NewContext<VgHistoryContext>(300))
                    {
                        await context.Database.ExecuteSqlRawAsync("TRUNCATE TABLE [" + tableName + "]");
                    }
                    break;
                case "VgCache":
                    using (var context = DbContextFactory.NewContext<VgCacheContext>(300))
                    {
                        await context.Database.ExecuteSqlRawAsync("TRUNCATE TABLE [" + tableName + "]");
                    }
                    break;
                case "VgLogs":
                    using (var context = DbContextFactory.NewContext<VgLogsContext>(300))
                    {
                        await context.Database.ExecuteSqlRawAsync("TRUNCATE TABLE [" + tableName + "]");
                    }
                    break;
                case "VgContribs":
                    using (var context = DbContextFactory.NewContext<VgContribsContext>(300))
                    {
                        await context.Database.ExecuteSqlRawAsync("TRUNCATE TABLE [" + tableName + "]");
                    }
                    break;
                case "PFL":
                    using (var context = DbContextFactory.NewContext<PFLContext>(300))
                    {
                        await context.Database.ExecuteSqlRawAsync("TRUNCATE TABLE [" + tableName + "]");
                    }
                    break;
                case "talraRiaMobile":
                    using (var context = DbContextFactory.NewContext<talraRiaMobileContext>(300))
                    {
                        await context.Database.ExecuteSqlRawAsync("TRUNCATE TABLE [" + tableName + "]");
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// stateK follows the same rule as DonFindEntityMatches: under two characters means SQL
        /// null. The three integers go in unquoted.
        /// </summary>
        public async Task<IEnumerable<EndorsingOrganizationModel>> EndorsingOrganizations(string stateK, int endorserStatusK, int weightK, int importanceK)
        {
            if (string.IsNullOrEmpty(stateK) || (stateK.Length < 2))
            {
                stateK = "null";
            }
            else
            {
                stateK = "'" + stateK.Replace("'", "''") + "'";
            }

            string sqlCommand = $"EXEC EndorsingOrganizations {stateK}, {endorserStatusK}, {weightK}, {importanceK}";
            List<EndorsingOrganizationModel> records;

            if (VGContext == null)
            {
                using var context = DbContextFactory.NewContext<VGContext>(SqlTimeout);
                records = await context.EndorsingOrganizations.FromSqlRaw(sqlCommand).AsNoTracking().ToListAsync();
            }
            else
            {
                records = await VGContext.EndorsingOrganizations.FromSqlRaw(sqlCommand).AsNoTracking().ToListAsync();
            }

            return records;
        }

        public async static Task<IEnumerable<PoliticalOfficeLevelModel>> GetOfficeLevelsForElection(int eleck, string cultureInfoK)
        {
            // Arguments travel as typed SqlParameter objects bound to these names, so no quoting
            // is done in this method.
            string storedProcedureCommand = "EXEC GetOfficeLevelsForElecF @Eleck, @CultureInfoK";

            var elecKParam = new SqlParameter("@Eleck", SqlDbType.Int) { Value = eleck };
            // cultureInfoK is declared as varchar of length 10.
            var cultureInfoKParam = new SqlParameter("@CultureInfoK", SqlDbType.VarChar, 10) { Value = cultureInfoK };

            // await using disposes the context asynchronously once the records are listed.
            await using var context = DbContextFactory.NewContext<VGContext>(300);
            var _records = await context.GetOfficeLevelsForElection.FromSqlRaw(storedProcedureCommand, elecKParam, cultureInfoKParam).AsNoTracking().ToListAsync();

            return _records;
        }

        /// <summary>
        /// address is not null-checked, so a null address throws before the try is reached. Query
        /// failures are logged and return an empty ElectionLinkRecords instead of throwing.
        /// </summary>
        public async static Task<ElectionLinkRecords> GetElectionLinksForAddress(string stateK, string address, string timePeriod)
        {
            //replace all single quotation marks with two single quotation marks for sql
            address = address.Replace("'", "''");
            stateK = stateK?.Replace("'", "''");
            timePeriod = timePeriod?.Replace("'", "''");

            // A null stateK or timePeriod interpolates as empty text, producing '' arguments.
            string storedProcedureCommand = $"EXEC GetElectionLinksForAddress '{stateK}', '{address}', '{timePeriod}'";
            try
            {
                using var context = DbContextFactory.NewContext<VGContext>(300);
                var _records = await context.GetElectionLinksForAddress.FromSqlRaw(storedProcedureCommand).AsNoTracking().ToListAsync();
                return new ElectionLinkRecords(_records);
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                await StaticLog.LogException(ex);
                return new ElectionLinkRecords();
            }

        }

        public async static Task<ElectionLinkRecords> GetElectionLinksForState(string stateK)
        {
            // A null stateK becomes an empty quoted argument.
            string storedProcedureCommand = "EXEC GetElectionLinksForState '" + stateK?.Replace("'", "''") + "'";
            try
            {
                using var context = DbContextFactory.NewContext<VGContext>(300);
                var _records = await context.GetElectionLinksForState.FromSqlRaw(storedProcedureCommand).AsNoTracking().ToListAsync();
                return new ElectionLinkRecords(_records);
            }
            catch (Exception ex)
            {
                // Unlike GetElectionLinksForAddress, failures here are logged and then rethrown to
                // the caller.
                await StaticLog.LogException(ex);
                throw;
            }
        }

    }
}
