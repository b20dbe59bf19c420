/*
 * Builds SQL Server connection strings per database name and runs non-query SQL against them. The
 * static constructor picks default connection info by whether the lowercased base directory
 * contains "test", keeps its suffix and composes a base string. GetConnectionString appends the
 * database name plus suffix unless SetConnectionString registered an override for that name. All
 * of this state is static and shared, and setters can replace the base and suffix later.
 */
namespace PRIVEMEX.Data;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using PRIVEMEX.Data.Models;

public static class DbUtil
{
 
    private static string _databaseSuffix = "";
    public static Dictionary<string,string> DBSpecificConnectionStrings {get; private set;} = new();
    public static string BaseDirectory {get; private set;} = AppContext.BaseDirectory.ToLower();
    public static string DefaultConnectionStringBase {get; private set;} = "";
   
    private static DBConnectionInfo DBConnectionInfo {get ; set;}
    public static string DatabaseSuffix {get=>_databaseSuffix;}

    /// <summary>
    /// The connection info must be assigned first, because SetDefaultConnectionStringBase reads it.
    /// </summary>
    static DbUtil()
    {
        DBConnectionInfo = GetDefaultDBConnectionInfo();
        _databaseSuffix = DBConnectionInfo.DatabaseSuffix;
        SetDefaultConnectionStringBase();
    }

    internal static DBConnectionInfo GetDefaultDBConnectionInfo()
    {
        // Any path containing "test" selects the settings whose suffix is "_TEST"; every other
        // path gets an empty suffix.
        if (BaseDirectory.Contains("test"))
        return new DBConnectionInfo() {Server="localhost", TrustedConnection="False", Username="vgtest", Password="<password>", DatabaseSuffix = "_TEST"};
    
        else
        return new DBConnectionInfo() {Server="localhost", TrustedConnection="False", Username="VGLive", Password="<password>", DatabaseSuffix = ""};
    }

    private static void SetDefaultConnectionStringBase()
    {
        // A non-empty username adds User Id and Password; otherwise only the server and
        // trusted-connection flag are written.
        if (DBConnectionInfo.Username.Length>0)
        DefaultConnectionStringBase = $"Server={DBConnectionInfo.Server};Trusted_Connection={DBConnectionInfo.TrustedConnection};User Id={DBConnectionInfo.Username};Password={DBConnectionInfo.Password}";
        else
        DefaultConnectionStringBase = "Server=" + DBConnectionInfo.Server + ";Trusted_Connection=" + DBConnectionInfo.TrustedConnection;
       

    }

   
     public static string GetConnectionString(string databaseName)
    {
        
        // Example: a base "Server=localhost;…" with suffix "_TEST" and name "Sales" gives
        // "…;Database=Sales_TEST;". An override is returned as stored, without the suffix.
        if (!DBSpecificConnectionStrings.ContainsKey(databaseName))
            return DefaultConnectionStringBase + ";Database=" + databaseName +  DatabaseSuffix  + ";";
        else
            return DBSpecificConnectionStrings[databaseName];
    }

    /// <summary>
    /// Replaces the base and suffix directly and leaves the stored connection info unchanged.
    /// </summary>
    public static void SetConnectionStringBase(string connectionStringBase, string databaseSuffix)
    {
        DefaultConnectionStringBase = connectionStringBase;
        _databaseSuffix = databaseSuffix;
       
    }

    /// <summary>
    /// The current suffix is kept; only the base string is recomposed from the new info.
    /// </summary>
    public static void SetConnectionStringBase(DBConnectionInfo dbcInfo)
    {
        DBConnectionInfo = dbcInfo;
        SetDefaultConnectionStringBase();
       
    }

    public static void SetConnectionString(string connectionString, string databaseName)
    {
      // Assigning by key overwrites any earlier entry for the same name.
      DBSpecificConnectionStrings[databaseName]=connectionString;
    }
    /// <summary>
    /// The connection string comes from GetConnectionString, so overrides and the suffix apply; the
    /// using declarations dispose the command and connection on exit.
    /// </summary>
    public static async Task RunQuery(string DatabaseName,string query)
    {
        string cs = GetConnectionString(DatabaseName);
        using var cn = new SqlConnection(cs);
        using var cmd =  new SqlCommand(query,cn);
        cn.Open();
        await cmd.ExecuteNonQueryAsync();
       cn.Close();
    }

}
