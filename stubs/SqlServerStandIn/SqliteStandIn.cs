// Stand-in for SQL Server, which can't run on these machines: SQLite through EF Core's Sqlite
// provider, one database file per name in DatabaseName, each created from the project's own
// context. The model's SQL Server-only SQL is rewritten into SQLite's here, never in the contexts.
// Foreign keys are not enforced: a new database lacks the live one's sentinel rows (person 0, state
// "--") that rows point at, and some of those point at each other.
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;

namespace PRIVEMEX.Stubs;

public static class SqliteStandIn
{
    /// <summary>
    /// Points DbContextFactory at one SQLite file per database in folder and creates each database
    /// from its context.
    /// </summary>
    public static void Start(string folder)
    {
        Directory.CreateDirectory(folder);
        DbContextFactory.ConfigureProvider = (options, databaseName) => options
            .UseSqlite($"Data Source={Path.Combine(folder, databaseName + ".db")};Foreign Keys=False")
            .ReplaceService<IModelCustomizer, SqliteModelCustomizer>();

        Create<VGContext>();
        Create<VgFinalContext>();
        Create<VgHistoryContext>();
        Create<VgLogsContext>();
        Create<VgCacheContext>();
        Create<VgContribsContext>();
        Create<PFLContext>();
        Create<talraRiaMobileContext>();
    }

    private static void Create<TContext>() where TContext : DbContext
    {
        using var context = DbContextFactory.NewContext<TContext>();
        context.Database.EnsureCreated();
    }
}

/// <summary>
/// Builds each context's own model, then turns its SQL Server default values and computed columns
/// into SQLite SQL.
/// </summary>
public class SqliteModelCustomizer(ModelCustomizerDependencies dependencies) : RelationalModelCustomizer(dependencies)
{
    public override void Customize(ModelBuilder modelBuilder, DbContext context)
    {
        base.Customize(modelBuilder, context);
        // SQLite generates only a key of its own column, so a member of a composite key that the
        // database generates (not one filled by a default value) becomes the key on its own.
        foreach (var entity in modelBuilder.Model.GetEntityTypes())
            if (entity.FindPrimaryKey() is { Properties.Count: > 1 } key
                && key.Properties.SingleOrDefault(p => p.ValueGenerated == ValueGenerated.OnAdd && p.GetDefaultValueSql() is null) is { } generated)
                entity.SetPrimaryKey(generated);
        foreach (var property in modelBuilder.Model.GetEntityTypes().SelectMany(e => e.GetProperties()))
        {
            if (property.GetDefaultValueSql() is { } defaultSql)
                property.SetDefaultValueSql(ToSqlite(defaultSql));
            if (property.GetComputedColumnSql() is { } computedSql)
                property.SetComputedColumnSql(ToSqlite(computedSql).Replace("+", "||"));
        }
    }

    private static string ToSqlite(string sql)
    {
        sql = Regex.Replace(sql, @"\b(getdate|getutcdate)\(\)", "CURRENT_TIMESTAMP", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\b0x\b", "X''");
        return Regex.Replace(sql, @"\[(\w+)\]", "\"$1\"");
    }
}
