using System;
using System.Threading.Tasks;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgLogs;
using PRIVEMEX.Data.Libs.Extensions;

namespace PRIVEMEX.Data.Libs;

/// <summary>
/// Logging for the data layer, which has no logger of its own: each exception becomes one row of
/// the application log in VgLogs.
/// </summary>
public static class StaticLog
{
    public static async Task LogException(Exception ex)
    {
        using var context = DbContextFactory.NewContext<VgLogsContext>();
        context.VoterSiteApplicationLogTs.Add(new VoterSiteApplicationLogT
        {
            Message = ex.Message,
            Level = "Error",
            TimeStamp = DateTime.UtcNow,
            Exception = ex.ToString(),
            MachineName = Environment.MachineName.Left(20)
        });
        await context.SaveChangesAsync();
    }
}
