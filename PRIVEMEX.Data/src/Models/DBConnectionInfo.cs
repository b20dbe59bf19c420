/*
 * Holds the parts of a database connection: server, credentials, trusted-connection setting and
 * database suffix.
 */
namespace PRIVEMEX.Data.Models;

public class DBConnectionInfo
{
    public string Server { get; set; }

    public string TrustedConnection { get; set; }

    public string Username { get; set; }

    public string Password { get; set; }

    public string DatabaseSuffix { get; set; }
}
