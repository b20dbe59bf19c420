/*
 * Success flag and status text returned from a validation step.
 */
namespace PRIVEMEX.Data.Db.Models.API;

public class ValidationResult
{
    public bool Success { get; set; }
    public string? Status { get; set; }
}
