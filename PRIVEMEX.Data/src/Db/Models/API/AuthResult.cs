/*
 * Result of an authentication call, with a success flag, status text and key.
 */
namespace PRIVEMEX.Data.Db.Models.API;

public class AuthResult
{
    public bool Success { get; set; }
    public string? Status { get; set; }
    public string? apiKey { get; set; }
}
