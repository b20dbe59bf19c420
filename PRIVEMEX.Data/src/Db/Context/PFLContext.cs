/*
 * Maps seven PFL tables to EF Core entity sets and falls back to a SQL Server connection named
 * "PFL" when the caller supplies no options. OnModelCreating sets keys, generated values, database
 * defaults and two foreign keys; everything else follows EF conventions.
 */
using PRIVEMEX.Data.Db.PFL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;

namespace PRIVEMEX.Data.Db.Context;

public class PFLContext : DbContext
{
    public PFLContext(DbContextOptions<PFLContext> options) : base(options)
    {
    }

    public virtual DbSet<HowFoundN> HowFoundNs { get; set; }

    public virtual DbSet<OfficialDataOverride> OfficialDataOverrides { get; set; }

    public virtual DbSet<PFLOfficeT> PFLOfficeTs { get; set; }

    public virtual DbSet<PrayerCycleT> PrayerCycleTs { get; set; }

    public virtual DbSet<PrayerT> PrayerTs { get; set; }

    public virtual DbSet<SettingsT> SettingsTs { get; set; }

    public virtual DbSet<SubscriberT> SubscriberTs { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<HowFoundN>(entity =>
        {
            // The database fills HowFoundK on insert, so new rows leave it unset and EF reads it
            // back after SaveChanges.
            entity.Property(e => e.HowFoundK).ValueGeneratedOnAdd();
            // When EF sends no IsActive value on insert, SQL Server stores -1.
            entity.Property(e => e.IsActive).HasDefaultValueSql("((-1))");
        });

        modelBuilder.Entity<OfficialDataOverride>(entity =>
        {
            // ExternalID is never generated, so callers must set a unique value before inserting.
            entity.Property(e => e.ExternalID).ValueGeneratedNever();
        });

        modelBuilder.Entity<PFLOfficeT>(entity =>
        {
            entity.Property(e => e.PFLOfficeK).ValueGeneratedNever();
        });

        modelBuilder.Entity<PrayerCycleT>(entity =>
        {
            // Composite key: one row per CycleDayOfWeekK and CycleWeek pair, and adding a second
            // row for the same pair fails.
            entity.HasKey(e => new { e.CycleDayOfWeekK, e.CycleWeek });

            // Each cycle row refers to one office through PFLOfficeK, and that office lists its
            // cycle rows in PrayerCycleTs.
            entity.HasOne(d => d.PFLOfficeKNavigation).WithMany(p => p.PrayerCycleTs)
                .HasForeignKey(d => d.PFLOfficeK)
                .HasConstraintName("FK_PrayerCycleT_PFLOfficeT");
        });

        modelBuilder.Entity<PrayerT>(entity =>
        {
            // One prayer row per MonthK and DayK pair.
            entity.HasKey(e => new { e.MonthK, e.DayK });
        });

        modelBuilder.Entity<SettingsT>(entity =>
        {
            entity.Property(e => e.SettingsK).IsFixedLength();
        });

        modelBuilder.Entity<SubscriberT>(entity =>
        {
            entity.Property(e => e.IsValid).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.HowFoundKNavigation).WithMany(p => p.SubscriberTs)
                .HasForeignKey(d => d.HowFoundK)
                .HasConstraintName("FK_SubscriberT_HowFoundN");
        });
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // Runs only when the injected options carry no provider; executed commands are then logged
        // at Debug level.
        if (!optionsBuilder.IsConfigured)
        {
            optionsBuilder.UseSqlServer(DbUtil.GetConnectionString("PFL"));
            optionsBuilder.ConfigureWarnings(c => c.Log((RelationalEventId.CommandExecuted, LogLevel.Debug)));
        }
    }
}
