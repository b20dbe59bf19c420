// Stand-in for the EFCore.BulkExtensions package (not served by the registry): only the call the
// project makes, BulkUpdateAsync, doing the same work through EF Core.
using Microsoft.EntityFrameworkCore;

namespace EFCore.BulkExtensions;

public static class DbContextBulkExtensions
{
    /// <summary>
    /// Writes each entity over the stored row with the same primary key. Entities whose key matches
    /// no row are skipped, not inserted.
    /// </summary>
    public static async Task BulkUpdateAsync<T>(this DbContext context, IEnumerable<T> entities,
        CancellationToken cancellationToken = default) where T : class
    {
        var key = context.Model.FindEntityType(typeof(T))?.FindPrimaryKey()
            ?? throw new InvalidOperationException($"{typeof(T).Name} has no primary key.");
        foreach (var entity in entities)
        {
            var keyValues = key.Properties.Select(p => p.PropertyInfo?.GetValue(entity)).ToArray();
            var stored = await context.FindAsync<T>(keyValues, cancellationToken);
            if (stored is not null && !ReferenceEquals(stored, entity))
                context.Entry(stored).CurrentValues.SetValues(entity);
        }
        await context.SaveChangesAsync(cancellationToken);
    }
}
