/*
 * Maps a DbContext type to one of the database name constants declared beside it, choosing by the
 * context's class name.
 */
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db;

public static class DatabaseName
{
    public const string VG = "VG";
    public const string VgCache = "VgCache";
    public const string VgFinal = "VgFinal";
    public const string VgHistory = "VgHistory";
    public const string VgLogs = "VgLogs";
    public const string VgContribs = "VgContribs";
    public const string PFL = "PFL";
    public const string talraRiaMobile = "talraRiaMobile";

    public static string GetName<TContext>() where TContext : DbContext
    {
        string? retVal = VG;
        // Only the simple type name is compared, case-sensitively, so namespace is ignored; a
        // context whose name matches no case, such as OtherContext, keeps the VG default set
        // before the switch.
        switch (typeof(TContext).Name)
        {
            case "VGContext":
                retVal = VG;
                break;
            case "VgFinalContext":
                retVal = VgFinal;
                break;
            case "VgHistoryContext":
                retVal = VgHistory;
                break;
            case "VgContribsContext":
                retVal = VgContribs;
                break;
            case "VgLogsContext":
                retVal = VgLogs;
                break;
            case "VgCacheContext":
                retVal = VgCache;
                break;
            case "PFLContext":
                retVal = PFL;
                break;
            case "talraRiaMobileContext":
                retVal = talraRiaMobile;
                break;
        }
        return retVal;
    }
}
