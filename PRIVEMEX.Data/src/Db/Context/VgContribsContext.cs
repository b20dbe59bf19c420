/*
 * Maps a SQL Server contribution database for Entity Framework Core. It describes external
 * entities, contribution summaries and their images, rejected candidate matches and code lookup
 * tables, with their keys, indexes, column types and relationships. OnModelCreating configures
 * each table in turn and then calls OnModelCreatingPartial, which adds two keyless result types to
 * the same model. Options passed through the constructor take precedence. Only when they configure
 * no provider does OnConfiguring fall back to the connection string named VgContribs and set the
 * logging level for executed commands.
 */
using PRIVEMEX.Data.Db.VgContribs;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;

namespace PRIVEMEX.Data.Db.Context;

public class VgContribsContext : DbContext
{
    /// <summary>
    /// Options usually come from dependency injection. If they already name a provider,
    /// OnConfiguring leaves them untouched.
    /// </summary>
    public VgContribsContext(DbContextOptions<VgContribsContext> options)
        : base(options)
    {
    }

    public virtual DbSet<CandMatchRejectedT> CandMatchRejectedTs { get; set; }

    public virtual DbSet<DatabaseNT> DatabaseNTs { get; set; }

    public virtual DbSet<ExContribImageT> ExContribImageTs { get; set; }

    public virtual DbSet<ExContribSummaryT> ExContribSummaryTs { get; set; }

    public virtual DbSet<ExEntityT> ExEntityTs { get; set; }

    public virtual DbSet<ExEntityTypeN> ExEntityTypeNs { get; set; }

    public virtual DbSet<FECCommitteeTypeN> FECCommitteeTypeNs { get; set; }

    public virtual DbSet<FECInterestGroupN> FECInterestGroupNs { get; set; }


    /// <summary>
    /// EF builds this model once per context type and caches it, so every setting here applies to
    /// all instances.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CandMatchRejectedT>(entity =>
        {
            // The composite key lets each PersonK and ExEntityK pair be recorded at most once. The
            // two single-column indexes serve lookups from either side of the pair.
            entity.HasKey(e => new { e.PersonK, e.ExEntityK });

            entity.ToTable("CandMatchRejectedT");

            entity.HasIndex(e => e.ExEntityK, "IX_CandMatchRejectedTExEntityK");

            entity.HasIndex(e => e.PersonK, "IX_CandMatchRejectedTPersonK");

            // ClientSetNull adds no cascade to the database constraint. When a tracked ExEntityT
            // is deleted, EF clears ExEntityK on the tracked rejection rows in memory instead.
            entity.HasOne(d => d.ExEntityKNavigation).WithMany(p => p.CandMatchRejectedTs)
                .HasForeignKey(d => d.ExEntityK)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CandMatchRejectedT_ExEntityT");
        });

        modelBuilder.Entity<DatabaseNT>(entity =>
        {
            // One row per two-character StateK. ExContribSummaryT.StateK points here through
            // FK_ContribSummaryT_DatabaseNT.
            entity.HasKey(e => e.StateK).HasName("PK_DatabaseNT_1");

            entity.ToTable("DatabaseNT");

            entity.Property(e => e.StateK)
                .IsFixedLength()
                .HasMaxLength(2)
                .IsUnicode(false);
            // Both dates use the legacy datetime type rather than datetime2, so values keep its
            // coarser precision and range.
            entity.Property(e => e.CurrentAsOf).HasColumnType("datetime");
            entity.Property(e => e.NextUpdate).HasColumnType("datetime");
            entity.Property(e => e.Notes)
                .IsRequired()
                .HasMaxLength(5000)
                .IsUnicode(false);
            entity.Property(e => e.ScheduleNotes)
                .HasMaxLength(5000)
                .IsUnicode(false);
            entity.Property(e => e.Text)
                .IsRequired()
                .HasMaxLength(50)
                .IsUnicode(false);
        });

        modelBuilder.Entity<ExContribImageT>(entity =>
        {
            // Images are keyed by summary, state code and image number together, so one summary
            // can own several images with distinct numbers.
            entity.HasKey(e => new { e.ExContribSummaryK, e.StateK, e.ImageNum });

            entity.ToTable("ExContribImageT");

            entity.Property(e => e.StateK)
                .IsFixedLength()
                .HasMaxLength(2)
                .IsUnicode(false);
            entity.Property(e => e.ImageNum)
                .HasMaxLength(50)
                .IsUnicode(false);

            // No OnDelete is given, so EF uses its default. The default cascades when
            // ExContribSummaryK is non-nullable and clears the key otherwise.
            entity.HasOne(d => d.ExContribSummaryKNavigation).WithMany(p => p.ExContribImageTs)
                .HasForeignKey(d => d.ExContribSummaryK)
                .HasConstraintName("FK_ExContribImageT_ExContribSummaryT");
        });

        modelBuilder.Entity<ExContribSummaryT>(entity =>
        {
            // The primary key is made nonclustered so that the unique index below can be the
            // clustered one.
            entity.HasKey(e => e.ContribSummaryK).IsClustered(false);

            entity.ToTable("ExContribSummaryT");

            // This unique clustered index allows at most one summary per ExCandidateK, ExOtherK,
            // StateK and ActionK combination, and stores rows physically in that order. An insert
            // repeating a combination fails in the database.
            entity.HasIndex(e => new { e.ExCandidateK, e.ExOtherK, e.StateK, e.ActionK }, "IX_ExContribSummaryT_ExCandidateKEtc")
                .IsUnique()
                .IsClustered();

            entity.HasIndex(e => e.ExCandidateK, "IX_ExContribSummaryT_ExCandidateK_All");

            entity.HasIndex(e => e.ExOtherK, "IX_ExContribSummaryT_ExOtherK_All");

            entity.HasIndex(e => new { e.ActionK, e.Direct }, "IX_ExContribSummary_ActionDirect");

            entity.HasIndex(e => new { e.StateK, e.ExCandidateK, e.ActionK }, "IX_ExContribSummary_ExCandidateK");

            entity.HasIndex(e => new { e.ActionK, e.Direct, e.ExOtherK }, "IX_ExContribSummary_ExOtherK");

            entity.HasIndex(e => new { e.StateK, e.ExOtherK, e.ActionK }, "IX_ExContribSummary_InclCandidateK");

            entity.HasIndex(e => e.StateK, "IX_ExContribSummary_StateK");

            // The database supplies 1 whenever an insert leaves this column out. EF omits a column
            // with a SQL default when the property still holds its CLR default value.
            entity.Property(e => e.Direct)
                .IsRequired()
                .HasDefaultValueSql("((1))");
            entity.Property(e => e.ElectionCycle)
                .IsRequired()
                .IsFixedLength()
                .HasMaxLength(2)
                .IsUnicode(false);
            // Money keeps four decimal places on the server, so amounts with more precision are
            // rounded when stored.
            entity.Property(e => e.MaxAmount).HasColumnType("money");
            entity.Property(e => e.StateK)
                .IsRequired()
                .IsFixedLength()
                .HasMaxLength(2)
                .IsUnicode(false);

            // The same ExEntityT table supplies both the candidate side and the other side of a
            // summary. Two separate collections on ExEntityT keep the two roles apart.
            entity.HasOne(d => d.ExCandidateKNavigation).WithMany(p => p.ExContribSummaryTExCandidateKNavigations)
                .HasForeignKey(d => d.ExCandidateK)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContribSummaryT_EntityT_Candidate");

            entity.HasOne(d => d.ExOtherKNavigation).WithMany(p => p.ExContribSummaryTExOtherKNavigations)
                .HasForeignKey(d => d.ExOtherK)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContribSummaryT_Entity_Committee");

            entity.HasOne(d => d.StateKNavigation).WithMany(p => p.ExContribSummaryTs)
                .HasForeignKey(d => d.StateK)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContribSummaryT_DatabaseNT");
        });

        modelBuilder.Entity<ExEntityT>(entity =>
        {
            entity.HasKey(e => e.ExEntityK);

            entity.ToTable("ExEntityT");

            entity.HasIndex(e => e.StateK, "ExEntityT_FullInsert_StateK");

            entity.HasIndex(e => e.StateK, "ExEntityT_Full_StateK");

            entity.HasIndex(e => e.StateK, "ExEntityT_StateK");

            entity.HasIndex(e => e.DonK, "IX_ExEntityT_DonK_All");

            entity.HasIndex(e => e.ExCandidateK, "IX_ExEntityT_ExCandidateK");

            entity.HasIndex(e => e.ExIdentifierK, "IX_ExEntityT_ExIdentifierK");

            // Composite index over state code, name, city, state, zip and address, for matching
            // entities by name and location within one state.
            entity.HasIndex(e => new { e.StateK, e.ExName, e.ExCity, e.ExState, e.ExZip, e.ExAddress }, "IX_ExEntityT_ExState_ExName_CSZA");

            entity.HasIndex(e => new { e.HaPersonK, e.ExEntityK }, "IX_ExEntityT_HaPersonK_ExEntityK");

            entity.HasIndex(e => e.HaPersonK, "IX_ExEntity_HAPersonK");

            entity.HasIndex(e => e.RelWithK, "IX_ExEntity_RelWithK");

            // AllText is computed by the server from name, both address lines, city, state and
            // zip, separated by spaces. Passing false means it is not stored, so it is
            // recalculated on every read and EF never writes it. The length 567 follows from the
            // parts: 100+200+200+50+2+10 = 562 characters plus five separating spaces.
            entity.Property(e => e.AllText)
                .IsRequired()
                .HasComputedColumnSql("(((((((((([ExName]+' ')+[ExAddress])+' ')+[ExAddress2])+' ')+[ExCity])+' ')+[ExState])+' ')+[ExZip])", false)
                .HasMaxLength(567)
                .IsUnicode(false);
            entity.Property(e => e.ConnectedOrgName)
                .HasMaxLength(50)
                .IsUnicode(false);
            // Several required text columns carry a SQL default. The database fills them when an
            // insert omits them, and EF then reads the generated value back.
            entity.Property(e => e.Employer)
                .IsRequired()
                .HasMaxLength(120)
                .IsUnicode(false)
                .HasDefaultValueSql("('')");
            entity.Property(e => e.ExAddress)
                .IsRequired()
                .HasMaxLength(200)
                .IsUnicode(false)
                .HasDefaultValueSql("('')");
            entity.Property(e => e.ExAddress2)
                .IsRequired()
                .HasMaxLength(200)
                .IsUnicode(false)
                .HasDefaultValueSql("('')");
            entity.Property(e => e.ExCity)
                .IsRequired()
                .HasMaxLength(50)
                .IsUnicode(false)
                .HasDefaultValueSql("('')");
            // Single fixed-length character code. The model here declares no relationship to
            // ExEntityTypeN, so no constraint ties the two.
            entity.Property(e => e.ExEntityTypeK)
                .IsRequired()
                .IsFixedLength()
                .HasMaxLength(1)
                .IsUnicode(false);
            entity.Property(e => e.ExFirstName)
                .HasMaxLength(100)
                .IsUnicode(false);
            entity.Property(e => e.ExIdentifierK)
                .HasMaxLength(50)
                .IsUnicode(false);
            entity.Property(e => e.ExLastName)
                .HasMaxLength(100)
                .IsUnicode(false);
            entity.Property(e => e.ExLinkedIDs)
                .IsRequired()
                .HasMaxLength(500)
                .IsUnicode(false)
                .HasDefaultValueSql("('')");
            entity.Property(e => e.ExName)
                .IsRequired()
                .HasMaxLength(100)
                .IsUnicode(false);
            entity.Property(e => e.ExParty)
                .IsRequired()
                .HasMaxLength(50)
                .IsUnicode(false);
            // Phone is capped at ten characters, which leaves no room for separators such as
            // dashes or parentheses.
            entity.Property(e => e.ExPhone)
                .IsRequired()
                .HasMaxLength(10)
                .IsUnicode(false)
                .HasDefaultValueSql("('')");
            entity.Property(e => e.ExState)
                .IsRequired()
                .IsFixedLength()
                .HasMaxLength(2)
                .IsUnicode(false)
                .HasDefaultValueSql("('')");
            entity.Property(e => e.ExZip)
                .IsRequired()
                .HasMaxLength(10)
                .IsUnicode(false)
                .HasDefaultValueSql("('')");
            entity.Property(e => e.FECCommitteeType)
                .IsFixedLength()
                .HasMaxLength(1)
                .IsUnicode(false);
            entity.Property(e => e.FECInterestGroup)
                .IsFixedLength()
                .HasMaxLength(1)
                .IsUnicode(false);
            entity.Property(e => e.Occupation)
                .IsRequired()
                .HasMaxLength(120)
                .IsUnicode(false)
                .HasDefaultValueSql("('')");
            entity.Property(e => e.StateK)
                .IsRequired()
                .IsFixedLength()
                .HasMaxLength(2)
                .IsUnicode(false);

            // Self-reference: an entity row can name another ExEntityT row as its candidate.
            // InverseExCandidateKNavigation collects the rows that point back at it.
            entity.HasOne(d => d.ExCandidateKNavigation).WithMany(p => p.InverseExCandidateKNavigation)
                .HasForeignKey(d => d.ExCandidateK)
                .HasConstraintName("FK_ExEntityT_ExEntityT");

            // Both FEC codes are optional one-character keys into their lookup tables. A null code
            // simply leaves the navigation empty.
            entity.HasOne(d => d.FECCommitteeTypeNavigation).WithMany(p => p.ExEntityTs)
                .HasForeignKey(d => d.FECCommitteeType)
                .HasConstraintName("FK_ExEntityT_FECCommitteeTypeN");

            entity.HasOne(d => d.FECInterestGroupNavigation).WithMany(p => p.ExEntityTs)
                .HasForeignKey(d => d.FECInterestGroup)
                .HasConstraintName("FK_ExEntityT_FECInterestGroupN");
        });

        modelBuilder.Entity<ExEntityTypeN>(entity =>
        {
            // The lookup tables in this section are all keyed by a one-character fixed-length code
            // that matches the code columns on ExEntityT.
            entity.HasKey(e => e.TypeK);

            entity.ToTable("ExEntityTypeN");

            entity.Property(e => e.TypeK)
                .IsFixedLength()
                .HasMaxLength(1)
                .IsUnicode(false);
            entity.Property(e => e.Text)
                .HasMaxLength(100)
                .IsUnicode(false);
        });

        modelBuilder.Entity<FECCommitteeTypeN>(entity =>
        {
            entity.HasKey(e => e.CommitteeTypeK);

            entity.ToTable("FECCommitteeTypeN");

            entity.Property(e => e.CommitteeTypeK)
                .IsFixedLength()
                .HasMaxLength(1)
                .IsUnicode(false);
            entity.Property(e => e.Text)
                .HasMaxLength(100)
                .IsUnicode(false);
        });

        modelBuilder.Entity<FECInterestGroupN>(entity =>
        {
            entity.HasKey(e => e.InterestGroupK);

            entity.ToTable("FECInterestGroupN");

            entity.Property(e => e.InterestGroupK)
                .IsFixedLength()
                .HasMaxLength(1)
                .IsUnicode(false);
            entity.Property(e => e.Text)
                .IsRequired()
                .HasMaxLength(100)
                .IsUnicode(false);
        });

        // Runs after every table above is configured, so types added there share the same model.
        OnModelCreatingPartial(modelBuilder);
    }

    /// <summary>
    /// Registers ScalarInt and NumberDonationRecordsSearched as keyless types. EF never tracks,
    /// inserts or updates them; their rows can only be read, for example from raw SQL.
    /// NumberDonationRecordsSearched has no DbSet property but is still reachable through
    /// Set&lt;T&gt;().
    /// </summary>
    private void OnModelCreatingPartial(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ScalarInt>().HasNoKey();
        modelBuilder.Entity<NumberDonationRecordsSearched>().HasNoKey();
    }

    /// <summary>
    /// Exposes the keyless ScalarInt type for queries whose result is a single integer column
    /// mapped onto it.
    /// </summary>
    public DbSet<ScalarInt> ScalarIntValue { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // IsConfigured is true when the constructor options already set a provider. Checking it
        // keeps injected settings from being overwritten.
        if (!optionsBuilder.IsConfigured)
        {
            // The name VgContribs is resolved by DbUtil.GetConnectionString. Its failure behavior
            // for a missing name lies outside this class.
            optionsBuilder.UseSqlServer(DbUtil.GetConnectionString("VgContribs"));
            // Re-levels the CommandExecuted event to Debug, so executed SQL appears in logs only
            // when Debug logging is enabled for EF's database command category.
            optionsBuilder.ConfigureWarnings(c => c.Log((RelationalEventId.CommandExecuted, LogLevel.Debug)));
        }
    }

}
