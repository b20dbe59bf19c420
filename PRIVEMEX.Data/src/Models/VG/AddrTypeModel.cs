/*
 * Pairs an address type key with its display text.
 */
namespace PRIVEMEX.Data.Models.VG;

public class AddrTypeModel
{
    public string AddrTypeK { get; set; }

    public string Text { get; set; }
}
