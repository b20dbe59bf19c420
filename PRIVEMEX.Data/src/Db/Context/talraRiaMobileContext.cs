/*
 * Maps the talraRiaMobile Request and User tables to EF Core entity sets with explicit column
 * lengths and types. It falls back to a SQL Server connection named "talraRiaMobile" when the
 * caller supplies no options.
 */
using PRIVEMEX.Data.Db.talraRiaMobile;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;

namespace PRIVEMEX.Data.Db.Context;

public class talraRiaMobileContext : DbContext
{
    public talraRiaMobileContext(DbContextOptions<talraRiaMobileContext> options) : base(options)
    {
    }

    public virtual DbSet<Request> Requests { get; set; }

    public virtual DbSet<User> Users { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Request>(entity =>
        {
            entity.ToTable("Request");

            // Fixed-length columns are padded with trailing spaces in SQL Server, so a shorter key
            // reads back padded to 40 characters.
            entity.Property(e => e.apiKey).HasMaxLength(40).IsFixedLength();
            entity.Property(e => e.procedureName).HasMaxLength(255).IsFixedLength();
            entity.Property(e => e.queryString).HasMaxLength(255);
            // The datetime type rounds to about 3 ms, so a stored timestamp can differ slightly
            // from the DateTime written.
            entity.Property(e => e.timestamp).HasColumnType("datetime");
        });

        modelBuilder.Entity<User>(entity =>
        {
            // The API key is the user's primary key, so each key identifies exactly one user.
            entity.HasKey(e => e.apiKey);

            entity.ToTable("User");

            entity.Property(e => e.apiKey).HasMaxLength(40).IsFixedLength();
            entity.Property(e => e.email).HasMaxLength(255).IsFixedLength();
            entity.Property(e => e.uuid).HasMaxLength(40).IsFixedLength();
            entity.Property(e => e.zip).HasMaxLength(10).IsFixedLength();
        });
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        if (!optionsBuilder.IsConfigured)
        {
            optionsBuilder.UseSqlServer(DbUtil.GetConnectionString("talraRiaMobile"));
            optionsBuilder.ConfigureWarnings(c => c.Log((RelationalEventId.CommandExecuted, LogLevel.Debug)));
        }
    }
}
