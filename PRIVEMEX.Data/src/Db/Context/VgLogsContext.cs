/*
 * Maps a SQL Server logging database into Entity Framework Core, with one DbSet per table for bot
 * signatures, email queueing and delivery events, exceptions, error and general logs, sites and
 * application logs, plus a keyless LogDisplayModel set for read-only results. OnModelCreating adds
 * what naming conventions cannot infer: named foreign-key constraints, delete behaviors,
 * database-side defaults and column comments. It then calls OnModelCreatingPartial to register the
 * keyless type. OnConfiguring supplies a connection only when the options passed to the
 * constructor left the context unconfigured, so injected options take precedence.
 */
using Microsoft.EntityFrameworkCore;
using System;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PRIVEMEX.Data.Models.VgLogs;
using PRIVEMEX.Data.Db.VgLogs;

namespace PRIVEMEX.Data.Db.Context {
    public class VgLogsContext : DbContext {
        public VgLogsContext(DbContextOptions<VgLogsContext> options)
            : base(options) {
        }

        public virtual DbSet<BotSignatureT> BotSignatureTs { get; set; }
        public virtual DbSet<EmailBounceClassificationN> EmailBounceClassificationNs { get; set; }
        public virtual DbSet<EmailEventLogT> EmailEventLogTs { get; set; }
        public virtual DbSet<EmailEventN> EmailEventNs { get; set; }
        public virtual DbSet<EmailLogT> EmailLogTs { get; set; }
        public virtual DbSet<EmailQueueT> EmailQueueTs { get; set; }
        public virtual DbSet<EmailRecipientLogT> EmailRecipientLogTs { get; set; }
        public virtual DbSet<EmailRecipientT> EmailRecipientTs { get; set; }
        public virtual DbSet<EmailTestAddressT> EmailTestAddressTs { get; set; }
        public virtual DbSet<ExcepMsgT> ExcepMsgTs { get; set; }
        public virtual DbSet<ExcepT> ExcepTs { get; set; }
        public virtual DbSet<LogErrorT> LogErrorTs { get; set; }
        public virtual DbSet<LogT> LogTs { get; set; }
        public virtual DbSet<SiteN> SiteNs { get; set; }
        public virtual DbSet<VoterSiteApplicationLogT> VoterSiteApplicationLogTs { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder) {
            modelBuilder.Entity<BotSignatureT>(entity => {
                entity
                    .Property(e => e.Signature)
                    .HasComment("This value contained in the BrowserInfo indicates a bot.");
            });

            modelBuilder.Entity<EmailBounceClassificationN>(entity => {
                // The key is never generated by the database, so each new row must be given its
                // key explicitly; two inserts left at the default key value would collide.
                entity.Property(e => e.EmailBounceClassificationK).ValueGeneratedNever();
            });

            modelBuilder.Entity<EmailEventLogT>(entity =>
            {
                // Explicit constraint names make EF use these exact strings instead of its own
                // naming convention for the foreign keys.
                entity.HasOne(d => d.EmailBounceClassificationKNavigation)
                    .WithMany(p => p.EmailEventLogTs)
                    .HasForeignKey(d => d.EmailBounceClassificationK)
                    .HasConstraintName("FK_EmailEventLogT_EmailBounceClassificationN");

                entity.HasOne(d => d.EmailEventKNavigation)
                    .WithMany(p => p.EmailEventLogTs)
                    .HasForeignKey(d => d.EmailEventK)
                    .HasConstraintName("FK_EmailEventLogT_EmailEventN");

                // SetNull keeps the event rows when their EmailLogT is deleted and clears their
                // EmailLogK, both on tracked entities and in the delete rule of a schema generated
                // from this model.
                entity.HasOne(d => d.EmailLogKNavigation)
                    .WithMany(p => p.EmailEventLogTs)
                    .HasForeignKey(d => d.EmailLogK)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("FK_EmailEventLogT_EmailLogT");
            });

            modelBuilder.Entity<EmailEventN>(entity => {
                entity.Property(e => e.EmailEventK).ValueGeneratedNever();
            });

            modelBuilder.Entity<EmailLogT>(entity =>
            {
                entity.Property(e => e.EmailSent)
                    .HasComment("0 = In Queue, 1 = In Progress of Sending, 2 = Sent");

                // When an inserted EmailLogT leaves SendNotEarlierThan at its CLR default, EF
                // omits the column and the server fills in the current UTC time.
                entity.Property(e => e.SendNotEarlierThan)
                    .HasDefaultValueSql("(getutcdate())");
            });

            modelBuilder.Entity<EmailQueueT>(entity => {
                // Empty-string defaults apply when EF omits these columns on insert, which it does
                // while the string property is still null.
                entity.Property(e => e.BlindCopyAddr).HasDefaultValueSql("('')");

                entity.Property(e => e.Body).HasDefaultValueSql("('')");

                entity.Property(e => e.CopyAddr).HasDefaultValueSql("('')");

                // Unlike EmailLogT, this default uses getdate(), the server's local time, so
                // values here and in EmailLogT.SendNotEarlierThan can differ by the server's UTC
                // offset.
                entity.Property(e => e.SendNotEarlierThan).HasDefaultValueSql("(getdate())");
            });

            modelBuilder.Entity<EmailRecipientLogT>(entity =>
            {
                entity.Property(e => e.EmailEventDate).HasDefaultValueSql("(getutcdate())");

                entity.HasOne(d => d.EmailBounceClassificationKNavigation)
                    .WithMany(p => p.EmailRecipientLogTs)
                    .HasForeignKey(d => d.EmailBounceClassificationK)
                    .HasConstraintName("FK_EmailRecipientLogT_EmailBounceClassificationN");

                entity.HasOne(d => d.EmailRecipientKNavigation)
                    .WithMany(p => p.EmailRecipientLogTs)
                    .HasForeignKey(d => d.EmailRecipientK)
                    .HasConstraintName("FK_EmailRecipientLogT_EmailRecipientT");
            });

            modelBuilder.Entity<EmailRecipientT>(entity =>
            {
                entity.Property(e => e.EmailRecipientTypeK)
                    .HasDefaultValueSql("('To')")
                    .HasComment("Values are: To, CC, BCC");

                entity.HasOne(d => d.EmailLogKNavigation)
                    .WithMany(p => p.EmailRecipientTs)
                    .HasForeignKey(d => d.EmailLogK)
                    .HasConstraintName("FK_EmailRecipientT_EmailLogT");
            });

            modelBuilder.Entity<EmailTestAddressT>(entity =>
            {
                // Sets the database name of the primary key constraint, which does not follow this
                // entity's table name.
                entity.HasKey(e => e.EmailTestAddressK)
                    .HasName("PK_TestEmailN");
            });

            modelBuilder.Entity<ExcepT>(entity => {
                // The primary key is nonclustered so the table can be clustered on the unique
                // Signature index instead; inserting a second row with an existing Signature
                // fails.
                entity.HasKey(e => e.ExcepK)
                    .IsClustered(false);

                entity.HasIndex(e => e.Signature, "IX_ExcepT_Signature")
                    .IsUnique()
                    .IsClustered();

                entity.Property(e => e.Note).HasDefaultValueSql("('')");

                entity.HasOne(d => d.ExcepMsgKNavigation)
                    .WithMany(p => p.ExcepTs)
                    .HasForeignKey(d => d.ExcepMsgK)
                    .HasConstraintName("FK_ExcepT_ExcepMsgT_InputSite");
            });

            modelBuilder.Entity<LogErrorT>(entity =>
            {
                entity.Property(e => e.Browser).HasDefaultValueSql("('')");

                entity.Property(e => e.IpAddr).HasDefaultValueSql("('')");

                entity.Property(e => e.SesKey).HasDefaultValueSql("('')");

                // StateK maps to a fixed-length character column, so SQL Server pads shorter
                // values with trailing spaces.
                entity.Property(e => e.StateK).IsFixedLength();

                entity.Property(e => e.Text).HasDefaultValueSql("('')");

                entity.Property(e => e.Version).HasDefaultValueSql("('')");

                entity.HasOne(d => d.ExcepKNavigation)
                    .WithMany(p => p.LogErrorTs)
                    .HasForeignKey(d => d.ExcepK)
                    .HasConstraintName("FK_LogErrorT_ExcepT");

                // ClientSetNull clears SiteK only on LogErrorT entities the context is tracking
                // when a SiteN is deleted; the database takes no action itself, so deleting a site
                // that still has untracked error rows fails on this constraint.
                entity.HasOne(d => d.SiteKNavigation)
                    .WithMany(p => p.LogErrorTs)
                    .HasForeignKey(d => d.SiteK)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_LogErrorT_SiteN");
            });

            modelBuilder.Entity<LogT>(entity =>
            {
                entity.Property(e => e.Details).HasDefaultValueSql("('')");

                entity.HasOne(d => d.SiteKNavigation)
                    .WithMany(p => p.LogTs)
                    .HasForeignKey(d => d.SiteK)
                    .HasConstraintName("FK_LogT_SiteN");
            });

            OnModelCreatingPartial(modelBuilder);
        }

        /// <summary>
        /// Registering LogDisplayModel as keyless lets GetLogEntries be queried, but its results
        /// are never tracked, inserted or updated.
        /// </summary>
        private void OnModelCreatingPartial(ModelBuilder modelBuilder) {

            modelBuilder.Entity<LogDisplayModel>().HasNoKey();

        }
        public DbSet<LogDisplayModel> GetLogEntries { get; set; }


        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            if (!optionsBuilder.IsConfigured)
            {
        // Falls back to the connection string looked up under the name VgLogs when no options were
        // supplied.
        optionsBuilder.UseSqlServer(DbUtil.GetConnectionString("VgLogs"));

        // Logs each executed SQL command at Debug instead of EF's default Information level, so
        // command text appears only when Debug logging is enabled.
        optionsBuilder.ConfigureWarnings(c=>c.Log((RelationalEventId.CommandExecuted, LogLevel.Debug)));
            }

        }
    }
}
