/*
 * Maps a SQL Server database into an Entity Framework Core model and exposes each mapped table or
 * view as a DbSet. OnModelCreating sets composite keys, relationships, SQL defaults, computed
 * columns and column descriptions, then calls OnModelCreatingPartial last so anything added there
 * overrides the settings before it. Keys form a chain: ElecF is keyed by ElecK, RaceF by ElecK,
 * RaceK and PrimaryPartyK, and CanF adds CanK. Tables under a race or CanF use those same parts as
 * their foreign keys. OnConfiguring supplies a SQL Server connection only when the injected
 * options did not already configure one.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;
using PRIVEMEX.Data.Db.VgFinal;

namespace PRIVEMEX.Data.Db.Context
{
    /// <summary>
    /// Coverage tools skip this class, so its mapping code does not count against coverage figures.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class VgFinalContext : DbContext
    {
        /// <summary>
        /// Options normally come from dependency injection; when they name no provider,
        /// OnConfiguring below supplies one.
        /// </summary>
        public VgFinalContext(DbContextOptions<VgFinalContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// EF Core assigns these sets when the context is built, so the null! initialisers only
        /// quiet nullable warnings. Being virtual lets test doubles replace them.
        /// </summary>
        public virtual DbSet<BallotMeasureEndorserF> BallotMeasureEndorserFs { get; set; } = null!;
        public virtual DbSet<BallotMeasureF> BallotMeasureFs { get; set; } = null!;
        public virtual DbSet<BallotMeasureL> BallotMeasureLs { get; set; } = null!;
        public virtual DbSet<BallotMeasureNoteF> BallotMeasureNoteFs { get; set; } = null!;
        public virtual DbSet<BallotMeasureNoteL> BallotMeasureNoteLs { get; set; } = null!;
        public virtual DbSet<CanDataF> CanDataFs { get; set; } = null!;
        public virtual DbSet<CanDonF> CanDonFs { get; set; } = null!;
        public virtual DbSet<CanF> CanFs { get; set; } = null!;
        public virtual DbSet<CanNoteF> CanNoteFs { get; set; } = null!;
        public virtual DbSet<CanNoteL> CanNoteLs { get; set; } = null!;
        public virtual DbSet<CanQuestF> CanQuestFs { get; set; } = null!;
        public virtual DbSet<CanQuestL> CanQuestLs { get; set; } = null!;
        public virtual DbSet<CanQuestNoteF> CanQuestNoteFs { get; set; } = null!;
        public virtual DbSet<CanQuestNoteL> CanQuestNoteLs { get; set; } = null!;
        public virtual DbSet<CanUrlTypeFR> CanUrlTypeFRs { get; set; } = null!;
        public virtual DbSet<ElecF> ElecFs { get; set; } = null!;
        public virtual DbSet<ElecL> ElecLs { get; set; } = null!;
        public virtual DbSet<NotifyListT> NotifyListTs { get; set; } = null!;
        public virtual DbSet<OfficeTypeFN> OfficeTypeFNs { get; set; } = null!;
        public virtual DbSet<PartyFN> PartyFNs { get; set; } = null!;
        /// <summary>
        /// Reads from the view mapped at the RaceCandidateV block below, not from a table.
        /// </summary>
        public virtual DbSet<RaceCandidateV> RaceCandidateVs { get; set; } = null!;
        public virtual DbSet<RaceF> RaceFs { get; set; } = null!;
        public virtual DbSet<RaceL> RaceLs { get; set; } = null!;
        public virtual DbSet<SectionFN> SectionFNs { get; set; } = null!;
        public virtual DbSet<SectionL> SectionLs { get; set; } = null!;
        public virtual DbSet<UrlTypeFN> UrlTypeFNs { get; set; } = null!;

        /// <summary>
        /// EF Core runs this once per context type and caches the model, so changes here apply to
        /// every instance. Key and constraint names given with HasName must match the names already
        /// in the database, or migrations will try to rename them.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<BallotMeasureEndorserF>(entity =>
            {
                // The key includes ElecK, so the same endorser and measure values can repeat under
                // different ElecK values.
                entity.HasKey(e => new { e.BallotMeasureEndorserK, e.BallotMeasureK, e.ElecK })
                    .HasName("PK_PropositionEndorserF");

                // HasComment only writes a column description into the schema through migrations;
                // it does not change queries or validation.
                entity.Property(e => e.BallotMeasureK)
                    .HasComment("Keeps the relationship between organizations and propositions");

                // The two-part foreign key must list its parts in the same order as
                // BallotMeasureF's key (BallotMeasureK, then ElecK), or EF cannot match it to that
                // key.
                entity.HasOne(d => d.BallotMeasureF)
                    .WithMany(p => p.BallotMeasureEndorserFs)
                    .HasForeignKey(d => new { d.BallotMeasureK, d.ElecK })
                    .HasConstraintName("FK_BallotMeasureEndorserF_BallotMeasureF");
            });

            modelBuilder.Entity<BallotMeasureF>(entity =>
            {
                entity.HasKey(e => new { e.BallotMeasureK, e.ElecK })
                    .HasName("PK_PropositionF");

                entity.Property(e => e.BallotMeasureK)
                    .HasComment("A table to keep proposition information, the proposition itself will be in the Office table");

                entity.HasOne(d => d.ElecKNavigation)
                    .WithMany(p => p.BallotMeasureFs)
                    .HasForeignKey(d => d.ElecK)
                    .HasConstraintName("FK_BallotMeasureF_ElecF");

                // ClientSetNull makes EF clear OfficeTypeK on tracked dependents when an
                // OfficeTypeFN is deleted; the database itself does not cascade, so untracked rows
                // still block the delete.
                entity.HasOne(d => d.OfficeTypeKNavigation)
                    .WithMany(p => p.BallotMeasureFs)
                    .HasForeignKey(d => d.OfficeTypeK)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_PropositionF_OfficeTypeFN");
            });

            modelBuilder.Entity<BallotMeasureL>(entity =>
            {
                // Fixed-length maps to a char or nchar column, so shorter values come back padded
                // with trailing spaces up to the column length.
                entity.Property(e => e.CultureInfoK).IsFixedLength();

                entity.HasOne(d => d.BallotMeasureF)
                    .WithMany(p => p.BallotMeasureLs)
                    .HasForeignKey(d => new { d.BallotMeasureK, d.ElecK })
                    .HasConstraintName("FK_BallotMeasureL_BallotMeasureF");
            });

            modelBuilder.Entity<BallotMeasureNoteF>(entity =>
            {
                // Unlike BallotMeasureL, this entity spells out its key here because the key has
                // three parts.
                entity.HasKey(e => new { e.BallotMeasureNoteK, e.BallotMeasureK, e.ElecK });

                // EF omits a column with a SQL default from the INSERT while its property still
                // holds the CLR default, so the database expression supplies the stored value in
                // that case.
                entity.Property(e => e.Image).HasDefaultValueSql("(0x)");

                entity.Property(e => e.IsFor).HasComment("Notes, by info type, for the proposition. ");

                entity.Property(e => e.SourceLinkText).HasDefaultValueSql("('')");

                entity.Property(e => e.SourceUrl).HasDefaultValueSql("('')");

                entity.HasOne(d => d.BallotMeasureF)
                    .WithMany(p => p.BallotMeasureNoteFs)
                    .HasForeignKey(d => new { d.BallotMeasureK, d.ElecK })
                    .HasConstraintName("FK_BallotMeasureNoteF_BallotMeasureF");
            });

            modelBuilder.Entity<BallotMeasureNoteL>(entity =>
            {
                entity.Property(e => e.CultureInfoK).IsFixedLength();

                // The three-part foreign key has to follow BallotMeasureNoteF's key order above:
                // BallotMeasureNoteK, BallotMeasureK, ElecK.
                entity.HasOne(d => d.BallotMeasureNoteF)
                    .WithMany(p => p.BallotMeasureNoteLs)
                    .HasForeignKey(d => new { d.BallotMeasureNoteK, d.BallotMeasureK, d.ElecK })
                    .HasConstraintName("FK_BallotMeasureNoteL_BallotMeasureNoteF");
            });

            modelBuilder.Entity<CanDataF>(entity =>
            {
                // This is the same four-part key as CanF, which makes CanDataF a one-to-one
                // extension of a CanF row (see the relationship below).
                entity.HasKey(e => new { e.ElecK, e.RaceK, e.PrimaryPartyK, e.CanK });

                entity.Property(e => e.InfoOtherSrc).HasDefaultValueSql("('')");

                // The description records a delimited text format for this column; EF does not
                // parse or enforce it, so code reading the column must split it itself.
                entity.Property(e => e.SurvAgreeDis).HasComment("As of 1/2017, this has never been used and can be ignored. It is for possible future use, in case we might for some reason want to recalculate the scores that were used by panelists when evaluating the candidates. It contains numeric values representing the answer values in SurvAns for multiple-choice questions.  They are in groups of three, separated by \\n, with the groups separated by \\r.  In each group, the first number is the index of the candidate's answer, the second is the number of possible answers, and the third is 1 if the first possible answer gets the best score, and 0 if the last answer gets the best score.");

                entity.Property(e => e.SurvAns).HasComment("The answers separated by \\r");

                entity.Property(e => e.SurvCat).HasDefaultValueSql("('')");

                entity.Property(e => e.SurvNotes).HasComment("Public staff notes about the candidate, separated by \\r. As of 1/2017, this has only been used for presidential candidates.");

                entity.Property(e => e.SurvQues).HasComment("The questions, separated by \\r.");

                entity.Property(e => e.SurvSources).HasDefaultValueSql("('')");

                // The numeric columns get zero and their paired Det columns get a text default, so
                // an insert that leaves them unset still stores values without needing nulls.
                entity.Property(e => e.VvrFrCons).HasDefaultValueSql("((0))");

                entity.Property(e => e.VvrFrConsDet).HasDefaultValueSql("('')");

                entity.Property(e => e.VvrFrLib).HasDefaultValueSql("((0))");

                entity.Property(e => e.VvrFrLibDet).HasDefaultValueSql("('')");

                entity.Property(e => e.VvrToCons).HasDefaultValueSql("((0))");

                entity.Property(e => e.VvrToConsDet).HasDefaultValueSql("('')");

                entity.Property(e => e.VvrToLib).HasDefaultValueSql("((0))");

                entity.Property(e => e.VvrToLibDet).HasDefaultValueSql("('')");

                // Because the foreign key is the whole primary key, each CanF has at most one
                // CanDataF, and a CanDataF cannot exist without its CanF.
                entity.HasOne(d => d.CanF)
                    .WithOne(p => p.CanDataF)
                    .HasForeignKey<CanDataF>(d => new { d.ElecK, d.RaceK, d.PrimaryPartyK, d.CanK })
                    .HasConstraintName("FK_CanDataF_CanF");
            });

            modelBuilder.Entity<CanDonF>(entity =>
            {
                // No relationship is set for CanDonF, so its ElecK and CanK are not tied to CanF
                // here, and EF will not load or cascade it with a CanF.
                entity.HasKey(e => new { e.ElecK, e.CanK, e.QuesK });
            });

            modelBuilder.Entity<CanF>(entity =>
            {
                // The primary key is nonclustered so that the clustered index below can set the
                // physical row order instead.
                entity.HasKey(e => new { e.ElecK, e.RaceK, e.PrimaryPartyK, e.CanK })
                    .IsClustered(false);

                // Rows are stored in ElecK, PartyK, Last, First order, so scans by ElecK and party
                // come back grouped and sorted by name.
                entity.HasIndex(e => new { e.ElecK, e.PartyK, e.Last, e.First }, "IX_CanF_Clustered")
                    .IsClustered();

                // The computed value is built on read and not persisted (false). Example: First
                // "Ana", Last "Ruiz", Suffix "Jr" gives "Ana Ruiz Jr". With an empty Suffix the
                // trailing space is trimmed, giving "Ana Ruiz". Under SQL Server's default null
                // handling, a null part makes the whole value null.
                entity.Property(e => e.FullName).HasComputedColumnSql("(rtrim(ltrim(((([First]+' ')+[Last])+' ')+[Suffix])))", false);

                entity.Property(e => e.GrOverGradeK).HasDefaultValueSql("(0x)");

                entity.Property(e => e.GrOverPartnerK).HasDefaultValueSql("('')");

                // A default of one is what gets stored whenever EF treats the property as unset,
                // per the rule on SQL defaults above.
                entity.Property(e => e.IsPrimaryCandidate).HasDefaultValueSql("((1))");

                // Example: Last "Ruiz", First "Ana" gives "Ruiz, Ana". Like FullName, it is
                // read-only to EF and cannot be written.
                entity.Property(e => e.LastFirst).HasComputedColumnSql("(([Last]+', ')+[First])", false);

                // Fixed length and a one-space default mean an unset code reads back as a single
                // space, not as null or an empty string. Compare with the listed letters using
                // that in mind.
                entity.Property(e => e.WinnerStatusCode).HasDefaultValueSql("(' ')").IsFixedLength().HasComment("W=Winner; R=Runoff; N=Withdrawn; D=Deceased");


                entity.HasOne(d => d.PartyKNavigation)
                    .WithMany(p => p.CanFs)
                    .HasForeignKey(d => d.PartyK)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_CanF_PartyFN");

                // The three-part key ties each CanF to exactly one RaceF, including its
                // PrimaryPartyK, so the same CanK can appear in several races.
                entity.HasOne(d => d.RaceF)
                    .WithMany(p => p.CanFs)
                    .HasForeignKey(d => new { d.ElecK, d.RaceK, d.PrimaryPartyK })
                    .HasConstraintName("FK_CanF_RaceF");

                // This is a self-reference: RunningMateCanK points to another CanF in the same
                // race, because the other three key parts are shared. InverseCanFNavigation lists
                // the rows that name this one as their running mate.
                entity.HasOne(d => d.CanFNavigation)
                    .WithMany(p => p.InverseCanFNavigation)
                    .HasForeignKey(d => new { d.ElecK, d.RaceK, d.PrimaryPartyK, d.RunningMateCanK })
                    .HasConstraintName("FK_CanF_RunningMateF");
            });

            // No key is set here, so CanNoteF's key comes from the entity class or EF conventions,
            // and it is single-column because CanNoteL refers to it through CanNoteK alone.
            modelBuilder.Entity<CanNoteF>(entity =>
            {
                entity.Property(e => e.Image).HasDefaultValueSql("(0x)");

                entity.Property(e => e.SourceLinkText).HasDefaultValueSql("('')");

                entity.Property(e => e.SourceUrl).HasDefaultValueSql("('')");

                // SetNull is enforced by the database as well, so deleting a SectionFN nulls
                // SectionK on every matching note, tracked or not.
                entity.HasOne(d => d.SectionKNavigation)
                    .WithMany(p => p.CanNoteFs)
                    .HasForeignKey(d => d.SectionK)
                    .OnDelete(DeleteBehavior.SetNull)
                    .HasConstraintName("FK_CanNoteF_SectionFN");

                entity.HasOne(d => d.CanF)
                    .WithMany(p => p.CanNoteFs)
                    .HasForeignKey(d => new { d.ElecK, d.RaceK, d.PrimaryPartyK, d.CanK })
                    .HasConstraintName("FK_CanNoteF_CanF");
            });

            modelBuilder.Entity<CanNoteL>(entity =>
            {
                entity.Property(e => e.CultureInfoK).IsFixedLength();

                // Child rows of CanNoteF point at it by CanNoteK alone, not by the four-part key
                // used for CanF.
                entity.HasOne(d => d.CanNoteKNavigation)
                    .WithMany(p => p.CanNoteLs)
                    .HasForeignKey(d => d.CanNoteK)
                    .HasConstraintName("FK_CanNoteL_CanNoteF");
            });

            modelBuilder.Entity<CanQuestF>(entity =>
            {
                // These defaults, like the others, reach the database only when the insert leaves
                // the property at its CLR default.
                entity.Property(e => e.AnswerIndex).HasDefaultValueSql("((255))");

                entity.Property(e => e.AnswerTypeCount).HasDefaultValueSql("((0))");

                entity.Property(e => e.ScoreFirstHighest).HasDefaultValueSql("((1))");

                entity.HasOne(d => d.CanF)
                    .WithMany(p => p.CanQuestFs)
                    .HasForeignKey(d => new { d.ElecK, d.RaceK, d.PrimaryPartyK, d.CanK })
                    .HasConstraintName("FK_CanQuestF_CanF");
            });

            modelBuilder.Entity<CanQuestL>(entity =>
            {
                // The constraint name differs from the entity name, so it is set explicitly to
                // match the existing database.
                entity.HasKey(e => e.CanQuestLanguageK)
                    .HasName("PK_CanQuestLanguageL");

                entity.HasOne(d => d.CanQuesKNavigation)
                    .WithMany(p => p.CanQuestLs)
                    .HasForeignKey(d => d.CanQuesK)
                    .HasConstraintName("FK_CanQuestL_CanQuestF");
            });

            modelBuilder.Entity<CanQuestNoteF>(entity =>
            {
                entity.Property(e => e.Image).HasDefaultValueSql("(0x)");

                entity.Property(e => e.NoteKImageSelector).HasDefaultValueSql("('')");

                entity.Property(e => e.NoteKThumbnailSelector).HasDefaultValueSql("('')");

                entity.Property(e => e.SourceLinkText).HasDefaultValueSql("('')");

                entity.Property(e => e.SourceUrl).HasDefaultValueSql("('')");

                // This note table hangs off CanQuestF through CanQuestK, while CanQuestL uses a
                // column named CanQuesK for the same parent.
                entity.HasOne(d => d.CanQuestKNavigation)
                    .WithMany(p => p.CanQuestNoteFs)
                    .HasForeignKey(d => d.CanQuestK)
                    .HasConstraintName("FK_CanQuestNoteF_CanQuestF");
            });

            modelBuilder.Entity<CanQuestNoteL>(entity =>
            {
                entity.Property(e => e.CultureInfoK).IsFixedLength();

                entity.HasOne(d => d.CanQuestNoteKNavigation)
                    .WithMany(p => p.CanQuestNoteLs)
                    .HasForeignKey(d => d.CanQuestNoteK)
                    .HasConstraintName("FK_CanQuestNoteL_CanQuestNoteF");
            });

            modelBuilder.Entity<CanUrlTypeFR>(entity =>
            {
                entity.Property(e => e.Text).HasDefaultValueSql("('')");

                entity.HasOne(d => d.UrlTypeKNavigation)
                    .WithMany(p => p.CanUrlTypeFRs)
                    .HasForeignKey(d => d.UrlTypeK)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_CanUrlTypeFR_UrlTypeFN");

                // The constraint name is taken as it stands in the database; it links CanUrlTypeFR
                // to CanF despite naming the table itself.
                entity.HasOne(d => d.CanF)
                    .WithMany(p => p.CanUrlTypeFRs)
                    .HasForeignKey(d => new { d.ElecK, d.RaceK, d.PrimaryPartyK, d.CanK })
                    .HasConstraintName("FK_CanUrlTypeFR_CanUrlTypeFR");
            });

            modelBuilder.Entity<ElecF>(entity =>
            {
                // As with CanF, the key is nonclustered so that the StateK and ElecDay index below
                // decides the physical order.
                entity.HasKey(e => e.ElecK)
                    .IsClustered(false);

                entity.HasIndex(e => new { e.StateK, e.ElecDay }, "IX_ElecF_Clustered")
                    .IsClustered();

                // ElecK is never generated by the database, so callers must set it before
                // inserting; an unset value is sent as the type's default.
                entity.Property(e => e.ElecK).ValueGeneratedNever();

                entity.Property(e => e.PartyK).HasDefaultValueSql("('-')");

                entity.Property(e => e.StateK).IsFixedLength();
            });

            modelBuilder.Entity<ElecL>(entity =>
            {
                entity.Property(e => e.CultureInfoK).IsFixedLength();

                entity.HasOne(d => d.ElecKNavigation)
                    .WithMany(p => p.ElecLs)
                    .HasForeignKey(d => d.ElecK)
                    .HasConstraintName("FK_ElecL_ElecF");
            });

            // NotifyListT has no relationships here, so its StateK is not checked against ElecF by
            // this model.
            modelBuilder.Entity<NotifyListT>(entity =>
            {
                entity.Property(e => e.StateK).IsFixedLength();
            });

            modelBuilder.Entity<OfficeTypeFN>(entity =>
            {
                // OfficeTypeK must be supplied by the caller, since the database does not generate
                // it.
                entity.Property(e => e.OfficeTypeK).ValueGeneratedNever();

                entity.Property(e => e.ForPropositions).HasComment("Propositions (ballot initiatives, etc.) are allowed at this level.");
            });

            modelBuilder.Entity<PartyFN>(entity =>
            {
                entity.HasKey(e => e.PartyK)
                    .HasName("PK_Party");

                entity.Property(e => e.IsActive).HasDefaultValueSql("((1))");
            });

            modelBuilder.Entity<RaceCandidateV>(entity =>
            {
                // ToView maps the entity to the existing view, so migrations do not create a table
                // for it. Writes to it depend on the view in the database, not on this model.
                entity.ToView("RaceCandidateV");

                entity.Property(e => e.WinnerStatusCode).IsFixedLength();
            });

            modelBuilder.Entity<RaceF>(entity =>
            {
                // PrimaryPartyK is part of the key so that several primaries in the same ElecK can
                // share a RaceK; the description below states the value used outside such
                // primaries.
                entity.HasKey(e => new { e.ElecK, e.RaceK, e.PrimaryPartyK });

                entity.Property(e => e.ElecK).HasComment("");

                entity.Property(e => e.PrimaryPartyK).HasComment("If this is a within-party primary, then this is the PartyK of the party, required to maintain uniqueness of the multi=-part key of the race. Otherwise it''s an empty string'");

                entity.Property(e => e.IsReadyToPublish).HasDefaultValueSql("((1))");

                entity.Property(e => e.LocDistTypeK).IsFixedLength();

                entity.Property(e => e.RunningMateRaceName).HasDefaultValueSql("('')");

                entity.HasOne(d => d.ElecKNavigation)
                    .WithMany(p => p.RaceFs)
                    .HasForeignKey(d => d.ElecK)
                    .HasConstraintName("FK_RaceF_ElecF");

                entity.HasOne(d => d.OfficeTypeKNavigation)
                    .WithMany(p => p.RaceFs)
                    .HasForeignKey(d => d.OfficeTypeK)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_RaceF_OfficeTypeFN");

                // PrimaryPartyK is both part of the key and a foreign key to PartyFN, so every
                // value it holds must exist in PartyFN.
                entity.HasOne(d => d.PrimaryPartyKNavigation)
                    .WithMany(p => p.RaceFs)
                    .HasForeignKey(d => d.PrimaryPartyK)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_RaceF_PartyFN");
            });

            modelBuilder.Entity<RaceL>(entity =>
            {
                entity.Property(e => e.CultureInfoK).IsFixedLength();

                // RaceL points at RaceF with the same three-part key, in key order.
                entity.HasOne(d => d.RaceF)
                    .WithMany(p => p.RaceLs)
                    .HasForeignKey(d => new { d.ElecK, d.RaceK, d.PrimaryPartyK })
                    .HasConstraintName("FK_RaceL_RaceF");
            });

            modelBuilder.Entity<SectionFN>(entity =>
            {
                // SectionK values are supplied by the caller; the database does not generate them.
                entity.Property(e => e.SectionK).ValueGeneratedNever();

                entity.Property(e => e.IsActive).HasDefaultValueSql("((1))");
            });

            modelBuilder.Entity<SectionL>(entity =>
            {
                entity.Property(e => e.CultureInfoK).IsFixedLength();

                // Cascade applies in the database and to tracked entities, so deleting a SectionFN
                // also removes its SectionL rows.
                entity.HasOne(d => d.SectionKNavigation)
                    .WithMany(p => p.SectionLs)
                    .HasForeignKey(d => d.SectionK)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_SectionL_SectionFN");
            });

            modelBuilder.Entity<UrlTypeFN>(entity =>
            {
                entity.HasKey(e => e.UrlTypeK)
                    .HasName("PK_UrlTypeN");

                // UrlTypeK must be set before insert, because the database does not generate it.
                entity.Property(e => e.UrlTypeK).ValueGeneratedNever();

                entity.Property(e => e.IsActive).HasDefaultValueSql("((1))");

                entity.Property(e => e.SortOrder).HasDefaultValueSql("((99))");
            });

            // This call comes after all entity blocks, so any configuration added there takes
            // precedence.
            OnModelCreatingPartial(modelBuilder);
        }

        /// <summary>
        /// Has no body, so the model is exactly what OnModelCreating sets.
        /// </summary>
        private void OnModelCreatingPartial(ModelBuilder modelBuilder)
        {
        }

        /// <summary>
        /// EF calls this on every context instance, after the constructor options are applied.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // The fallback is skipped when the injected options already chose a provider, so those
            // options always win.
            if (!optionsBuilder.IsConfigured)
            {
                // The connection string comes from DbUtil by the name "VgFinal"; whatever it
                // returns is handed to SQL Server unchanged.
                optionsBuilder.UseSqlServer(DbUtil.GetConnectionString("VgFinal"));
                // Executed SQL commands are logged at Debug rather than EF's default level, so
                // they appear only when debug logging is enabled.
                optionsBuilder.ConfigureWarnings(c =>
                    c.Log((RelationalEventId.CommandExecuted, LogLevel.Debug)));
            }
        }
    }
}
