/*
 * Maps the database's procedure and ad hoc query results onto keyless entity types, exposes a set
 * for each, and gives the context a SQL Server fallback configuration. Two static helpers each
 * build their own short-lived context from the "VG" connection string and return the coming
 * elections for a state as detached arrays, one limited to elections that have offices and one
 * not.
 */
using System;
using System.Linq;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db._Customization.Models.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;
using PRIVEMEX.Data.Models.VgHistory;
using PRIVEMEX.Data.Records.VGFinal;

namespace PRIVEMEX.Data.Db.Context
{
    public partial class VGContext : DbContext
    {
        /// <summary>
        /// Keyless types have no identity and cannot be saved through SaveChanges. Those given
        /// ToView(null) map to no table or view, so their sets can only be filled by raw SQL; those
        /// given only HasNoKey keep EF's default table mapping.
        /// </summary>
        partial void OnModelCreatingPartial(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ElectionDeleteReturn>().HasNoKey();
            modelBuilder.Entity<DonLegDirectResult>(entity =>
            {
                entity.ToView((string)null);
                entity.HasNoKey();
            });
            modelBuilder.Entity<DonByCanWithYearResult>(entity =>
            {
                entity.ToView((string)null);
                entity.HasNoKey();
            });
            modelBuilder.Entity<VerifyContribsResult>(entity =>
            {
                entity.ToView((string)null);
                entity.HasNoKey();
            });
            modelBuilder.Entity<DonFindEntityMatchesResult>(entity =>
            {
                entity.ToView((string)null);
                entity.HasNoKey();
            });
            modelBuilder.Entity<EndorsingOrganizationModel>(entity =>
            {
                entity.ToView((string)null);
                entity.HasNoKey();
            });
            modelBuilder.Entity<ElectionLinkRecord>(entity =>
            {
                entity.ToView((string)null);
                entity.HasNoKey();
            });
            modelBuilder.Entity<PRIVEMEX_Database>().HasNoKey();
            modelBuilder.Entity<PRIVEMEX_Report>().HasNoKey();
            modelBuilder.Entity<PRIVEMEX_ReportParameter>().HasNoKey();
            modelBuilder.Entity<PRIVEMEX_ReportColumn>().HasNoKey();
            modelBuilder.Entity<PRIVEMEX_ReportProperty>().HasNoKey();
            modelBuilder.Entity<MajorDonor>().HasNoKey();
            modelBuilder.Entity<DonWithMatchCount>().HasNoKey();
            modelBuilder.Entity<RunReportResult>().HasNoKey();
            modelBuilder.Entity<ArticleImageLengthModel>().HasNoKey();
            modelBuilder.Entity<StatVisitDateCountModel>().HasNoKey();
            
        }

        public DbSet<DonLegDirectResult> DonLegDirect { get; set; }
        public DbSet<DonByCanWithYearResult> DonByCanWithYear { get; set; }
        public DbSet<VerifyContribsResult> VerifyContribs { get; set; }
        public DbSet<DonFindEntityMatchesResult> DonFindEntityMatches { get; set; }
        public DbSet<RunReportResult> RunReport { get; set; }
        public DbSet<EndorsingOrganizationModel> EndorsingOrganizations { get; set; }
        /// <summary>
        /// Both this set and the next share the ElectionLinkRecord entity type, so the rows each
        /// returns are decided only by the SQL its caller supplies.
        /// </summary>
        public DbSet<ElectionLinkRecord> GetElectionLinksForAddress { get; set; }
        public DbSet<ElectionLinkRecord> GetElectionLinksForState { get; set; }
        public DbSet<PRIVEMEX_Database> PRIVEMEX_Databases { get; set; }
        public DbSet<PRIVEMEX_Report> PRIVEMEX_Reports { get; set; }
        public DbSet<PRIVEMEX_ReportParameter> PRIVEMEX_ReportParameters { get; set; }
        public DbSet<PRIVEMEX_ReportColumn> PRIVEMEX_ReportColumns { get; set; }
        public DbSet<PRIVEMEX_ReportProperty> PRIVEMEX_ReportProperties { get; set; }
        public DbSet<MajorDonor> MajorDonors { get; set; }
        public DbSet<DonWithMatchCount> DonsWithMatchCount { get; set; }
        public DbSet<ArticleImageLengthModel> ArticleImageLength { get; set; }
        public DbSet<PoliticalOfficeLevelModel> GetOfficeLevelsForElection { get; set; }
        public DbSet<StatVisitDateCountModel> StatVisitDateCount { get; set; }

        /// <summary>
        /// Runs only when no options were passed in, such as from dependency injection. Executed
        /// commands are then logged at Debug rather than EF's default level.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.UseSqlServer(DbUtil.GetConnectionString("VG"))
                    .ConfigureWarnings(c => { c.Log((RelationalEventId.CommandExecuted, LogLevel.Debug)); });
            }
        }



        /// <summary>
        /// The options built here configure the context already, so OnConfiguring adds no logging
        /// change for this context.
        /// </summary>
        public static ElecT[] NextStatewideElections(string StateK)
        {
            DbContextOptionsBuilder<VGContext> optionsBuilder = new DbContextOptionsBuilder<VGContext>();
            optionsBuilder.UseSqlServer(DbUtil.GetConnectionString("VG"));
            using var db = new VGContext(optionsBuilder.Options);
            var elections = db.ElecTs;
            var offices = db.OfficeTs;

            // The inner join keeps only elections with at least one matching office row, and
            // yields one row per match: an election with three offices appears three times in the
            // result. DateTime.Today is local midnight, so an election held today is still
            // included.
            var q =
                from e in elections
                join o in offices on e.ElecK equals o.ElecK
                where e.StateK == StateK && e.ElecDay >= DateTime.Today
                orderby e.ElecDay
                select e;

            // Returned entities are not tracked and the context is disposed on return, so callers
            // get plain detached objects with no navigation properties loaded.
            var result = q.AsNoTracking().ToArray();

            return result;
        }
        
        /// <summary>
        /// Same query as NextStatewideElections without the office join, so elections that have no
        /// offices are included and each election appears once, earliest first.
        /// </summary>
        public static ElecT[] NextElections(string StateK)
        {
            DbContextOptionsBuilder<VGContext> optionsBuilder = new DbContextOptionsBuilder<VGContext>();
            optionsBuilder.UseSqlServer(DbUtil.GetConnectionString("VG"));
            using var db = new VGContext(optionsBuilder.Options);

            var q = db.ElecTs
                    .Where (e=> e.StateK == StateK && e.ElecDay >= DateTime.Today)
                    .OrderBy(e=> e.ElecDay);

            var result = q.AsNoTracking().ToArray();

            return result;
            }
        }
}
