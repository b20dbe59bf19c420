using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Libs;

public static class DbContextExtensions
{
    /// <summary>
    /// The name of the database the context is connected to.
    /// </summary>
    public static string DatabaseName(this DbContext context) => context.Database.GetDbConnection().Database;
}
