/*
 * Reads SQL Server catalog and backup-history views to list databases with their latest full
 * backup and to list report functions with optional parameters, result columns and extended
 * properties, and it also runs a database backup. Each method opens its own VGContext, and `using`
 * disposes it when the method returns. The report-listing methods call the three detail methods
 * once per report, depending on keywords in includeProperties. The detail methods log and swallow
 * query errors, so a failed query gives an empty result. BackupDatabase raises BackupComplete only
 * after the backup command has finished, passing the file path and the elapsed time.
 */
using Microsoft.EntityFrameworkCore;
using System.Diagnostics;
using System.Text;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Models.VG;
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Models.VG;
using PRIVEMEX.Data.Libs;

namespace PRIVEMEX.Data.Services
{
    public class DbAdminService : IDbAdminService
    {
        /// <summary>
        /// Turns the raw rows returned by FromSqlRaw into the model types that callers receive.
        /// </summary>
        internal readonly IMapper _mapper;

        /// <summary>
        /// Handlers run on the thread that is running BackupDatabase, before its task completes.
        /// </summary>
        public event BackupCompleteEventHandler? BackupComplete;
        public delegate void BackupCompleteEventHandler(object sender, BackupDatabaseCompleteArgs args);

        public DbAdminService(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Returns one row per database other than the excluded system and reporting ones;
        /// databases with no full backup still appear, with null backup columns, because every join
        /// is a left outer join.
        /// </summary>
        public async Task<List<PRIVEMEX_Database>> PRIVEMEX_Databases()
        {
            using var db = DbContextFactory.NewContext<Db.Context.VGContext>(300);
            StringBuilder s = new();

            s.Append("select");
            s.Append(" rtrim(ltrim(CONVERT(CHAR(100), SERVERPROPERTY('Servername')))) AS SQLServerName ");
            s.Append(" , sys.name as DatabaseName ");
            s.Append(" , sys.create_date CreateDate ");
            s.Append(" , maxb.LastBackupDate ");
            // backup_size is in bytes and 1048576 is 1024 × 1024, so 2097152 bytes becomes 2.00
            // MB.
            s.Append(" , CAST(b.backup_size AS NUMERIC(35,2))/1048576.0 AS BackupSizeMB ");
            s.Append(" , m.physical_device_name BackupPath ");
            s.Append(" FROM ");
            s.Append(" sys.databases sys ");
            // Picks the latest finish time of full backups (type 'D') for each database.
            s.Append(" left outer join (select database_name, max(backup_finish_date) LastBackupDate from msdb.dbo.backupset where type = 'D' group by database_name) maxb on sys.name = maxb.database_name ");
            // Joins back on that exact finish time to get the size and media set of that backup;
            // if two backup rows share the same finish time, the database appears twice.
            s.Append(" left outer join msdb.dbo.backupset b on maxb.database_name = b.database_name and maxb.LastBackupDate = b.backup_finish_date ");
            // A media set has one row per media family, so a backup written to several files
            // yields one row per file.
            s.Append(" left outer join msdb.dbo.backupmediafamily m on b.media_set_id = m.media_set_id ");
            s.Append(" WHERE sys.name not in ('master', 'tempdb', 'model', 'msdb', 'ReportServer', 'ReportServerTempDB')");

            return await db.PRIVEMEX_Databases.FromSqlRaw(s.ToString()).ToListAsync();
        }

        /// <summary>
        /// Same as PRIVEMEX_Reports but matches functions whose name starts with "R_Postcard_"; in
        /// LIKE the underscores match any single character.
        /// </summary>
        public async Task<List<SqlReportModel>> Postcard_Reports(string includeProperties = "")
        {
            string prefix = "R_Postcard_";
            using var db = DbContextFactory.NewContext<Db.Context.VGContext>(300);
            StringBuilder sbReports = new();
            sbReports.Append("select");
            sbReports.Append(" name, object_id as ObjectId, type ");
            sbReports.Append(" FROM");
            sbReports.Append(" sys.objects");
            sbReports.Append($" WHERE name like '{prefix}%' and (type_desc like '%FUNCTION%')");

            var dbReports = await db.PRIVEMEX_Reports.FromSqlRaw(sbReports.ToString()).ToListAsync();
            var Reports = _mapper.Map<List<SqlReportModel>>(dbReports);

            // Keywords are matched case-insensitively as substrings, so "Parameters,Columns" loads
            // both; each detail call opens its own context, so N reports with all three keywords
            // cost 1 + 3N queries.
            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (SqlReportModel report in Reports)
                {
                    if (includeProperties.ToLower().Contains("parameters"))
                    {
                        // Sorting by ParameterId puts the parameters in declaration order.
                        report.Parameters = (await PRIVEMEX_ReportParameters(report)).OrderBy(x => x.ParameterId).ToList();
                    }

                    if (includeProperties.ToLower().Contains("columns"))
                    {
                        report.Columns = await PRIVEMEX_ReportColumns(report);
                    }

                    if (includeProperties.ToLower().Contains("properties"))
                    {
                        var props = await PRIVEMEX_ReportProperties(report);
                        report.Title = props.Title;
                        report.Description = props.Description;
                    }
                }
            }

            return Reports;
        }

        public async Task<List<SqlReportModel>> PRIVEMEX_Reports(bool getPartnerReports = false, string includeProperties = "")
        {
            // SUBSTRING compared with = treats the underscore literally, unlike the LIKE in
            // Postcard_Reports; "R_Postcard_" functions also start with "R_", so they appear in
            // this list too.
            string prefix = getPartnerReports ? "P_" : "R_";
            using var db = DbContextFactory.NewContext<Db.Context.VGContext>(300);
            StringBuilder sbReports = new();
            sbReports.Append("select");
            sbReports.Append(" name, object_id as ObjectId, type ");
            sbReports.Append(" FROM");
            sbReports.Append(" sys.objects");
            // type_desc containing FUNCTION covers every kind of function, both scalar and
            // table-valued.
            sbReports.Append($" WHERE SUBSTRING(name, 1, 2) = '{prefix}' and (type_desc like '%FUNCTION%')");

            var dbReports = await db.PRIVEMEX_Reports.FromSqlRaw(sbReports.ToString()).ToListAsync();
            var Reports = _mapper.Map<List<SqlReportModel>>(dbReports);

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (SqlReportModel report in Reports)
                {
                    if (includeProperties.ToLower().Contains("parameters"))
                    {
                        report.Parameters = (await PRIVEMEX_ReportParameters(report)).OrderBy(x => x.ParameterId).ToList();
                    }

                    if (includeProperties.ToLower().Contains("columns"))
                    {
                        report.Columns = await PRIVEMEX_ReportColumns(report);
                    }

                    if (includeProperties.ToLower().Contains("properties"))
                    {
                        var props = await PRIVEMEX_ReportProperties(report);
                        report.Title = props.Title;
                        report.Description = props.Description;
                    }
                }
            }

            return Reports;
        }

        /// <summary>
        /// Lists the declared parameters of one object together with the name of each parameter's
        /// type; if the query fails, the exception is logged and an empty list is returned.
        /// </summary>
        public async Task<List<SqlReportParameterModel>> PRIVEMEX_ReportParameters(SqlReportModel report)
        {
            using var db = DbContextFactory.NewContext<Db.Context.VGContext>(300);
            StringBuilder sb = new();
            sb.Append("select");
            sb.Append(" p.object_id ObjectId, p.name, p.parameter_id ParameterId, p.max_length [MaxLength], p.precision, p.scale, ");
            sb.Append(" t.name DataType");
            sb.Append(" FROM");
            sb.Append(" sys.objects o");
            sb.Append(" inner join sys.parameters p on o.object_id = p.object_id");
            // Joining on user_type_id matches exactly one type row per parameter.
            sb.Append(" inner join sys.types t on p.user_type_id = t.user_type_id");
            sb.Append($" WHERE p.object_id={report.ObjectId}");

            List<PRIVEMEX_ReportParameter> response = new();

            try
            {
                response = await db.PRIVEMEX_ReportParameters.FromSqlRaw(sb.ToString()).ToListAsync();
            }
            catch (Exception ex)
            {
                await StaticLog.LogException(ex);
            }

            return _mapper.Map<List<SqlReportParameterModel>>(response);
        }

        /// <summary>
        /// Lists the result columns of the object through sys.columns; an object with no columns,
        /// such as a scalar function, gives an empty list.
        /// </summary>
        public async Task<List<SqlReportColumnModel>> PRIVEMEX_ReportColumns(SqlReportModel report)
        {
            using var db = DbContextFactory.NewContext<Db.Context.VGContext>(300);
            StringBuilder sb = new();
            sb.Append("select");
            sb.Append(" c.object_id ObjectId, c.name, c.column_id ColumnId, c.max_length [MaxLength], c.precision, c.scale, ");
            sb.Append(" t.name DataType");
            sb.Append(" FROM");
            sb.Append(" sys.objects o");
            sb.Append(" inner join sys.Columns c on o.object_id = c.object_id");
            sb.Append(" inner join sys.types t on c.user_type_id = t.user_type_id");
            sb.Append($" WHERE o.object_id={report.ObjectId}");

            List<PRIVEMEX_ReportColumn> response = new();

            try
            {
                response = await db.PRIVEMEX_ReportColumns.FromSqlRaw(sb.ToString()).ToListAsync();
            }
            catch (Exception ex)
            {
                await StaticLog.LogException(ex);
            }

            return _mapper.Map<List<SqlReportColumnModel>>(response);
        }

        /// <summary>
        /// Reads every extended property whose major_id is the object's id; minor_id is not
        /// filtered, so properties attached to the object's parameters or columns are included too.
        /// </summary>
        public async Task<SqlReportProperties> PRIVEMEX_ReportProperties(SqlReportModel report)
        {
            using var db = DbContextFactory.NewContext<Db.Context.VGContext>(300);
            StringBuilder sb = new();
            sb.Append("select");
            sb.Append(" major_id ObjectID, name Name, value Value ");
            sb.Append(" FROM");
            sb.Append(" sys.extended_properties");
            sb.Append($" WHERE major_id={report.ObjectId}");

            List<PRIVEMEX_ReportProperty> response = new();

            try
            {
                response = await db.PRIVEMEX_ReportProperties.FromSqlRaw(sb.ToString()).ToListAsync();
            }
            catch (Exception ex)
            {
                await StaticLog.LogException(ex);
            }

            var properties = new SqlReportProperties();
            // An empty list from a failed query still gives a non-null, empty SqlReportProperties.
            properties.AddRange(_mapper.Map<List<SqlReportPropertyModel>>(response));

            return properties;
        }

        public async Task BackupDatabase(PRIVEMEX_Database vgDatabase, PersonModel signedIn)
        {
            // A null user stops the backup before any command is sent.
            if (signedIn == null)
                throw new InvalidOperationException("Unknown user attempting to backup " + vgDatabase.DatabaseName + ".");

            Stopwatch watch = new();
            watch.Start();

            // Takes the part of the email before the first '@'; an email without '@' makes IndexOf
            // return -1, and Substring then throws.
            string userName = signedIn.Email.Substring(0, signedIn.Email.IndexOf('@'));
            string backupDir = @"e:\backups\webbackups\";
            // The file name is built from the database name, the local time to the second, the
            // server and the user, so the same user backing up the same database twice within one
            // second gets the same path.
            string backupPath = $"{backupDir}{vgDatabase.DatabaseName}.{DateTime.Now.ToString("yyyyMMdd-HHmmss")}.{vgDatabase.SQLServerName}.{userName}.bak";
            // Bracket-quoting with ']' doubled keeps the name a single identifier: "a]b" becomes
            // [a]]b], and a null name becomes [].
            string quotedName = "[" + (vgDatabase.DatabaseName ?? string.Empty).Replace("]", "]]") + "]";
            // Doubling single quotes keeps the path inside the SQL string literal.
            string query = $"BACKUP DATABASE {quotedName} TO DISK='{backupPath.Replace("'", "''")}'";
            // The call is awaited so that the stopwatch measures the whole backup.
            await DbUtil.RunQuery("VG", query);

            watch.Stop();
            TimeSpan ts = watch.Elapsed;

            BackupDatabaseCompleteArgs args = new()
            {
                VGDatabase = vgDatabase,
                BackupPath = backupPath,
                Duration = ts
            };

            // The event is raised only when at least one handler is subscribed.
            if (BackupComplete != null)
            {
                BackupComplete(this, args);
            }
        }

    }
}
