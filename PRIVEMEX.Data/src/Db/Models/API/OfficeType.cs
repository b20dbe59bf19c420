/*
 * Pairs a numeric office type key with its code.
 */
namespace PRIVEMEX.Data.Db.Models.API;

public class OfficeType
{
    public int OfficeTypeK { get; set; }
    public string? OfficeTypeCode { get; set; }
}
