/*
 * A flat grid row for a partner contact, with billing and promo rep flags.
 */
namespace PRIVEMEX.Data.Models.VG;

public class PartnerContactGridItem
{
    // The Person & Partner Info

    public int PersK { get; set; }

    public string ContactName { get; set; }

    public string ContactEmail { get; set; }

    /// <summary>
    /// A list of named (PhoneType, PhoneNumStr) tuples; it is not initialised, so it stays null
    /// until assigned.
    /// </summary>
    public List<(string PhoneType, string PhoneNumStr)> PhoneNumberList { get; set; }

    public bool PartnerBillingRep { get; set; }

    public bool PartnerPromoRep { get; set; }
}
