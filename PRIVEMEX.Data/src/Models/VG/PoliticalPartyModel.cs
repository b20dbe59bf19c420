/*
 * Party lookup row keyed by a string PartyK; IsActive starts as true.
 */
namespace PRIVEMEX.Data.Models.VG;

public class PoliticalPartyModel
{
    public string PartyK { get; set; }
    public string Text { get; set; }
    public bool? IsActive { get; set; } = true;
}
