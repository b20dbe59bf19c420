/*
 * A form model for editing a fixed set of contact email addresses and one postal address,
 * validated with DataAnnotations. It carries no key or table mapping, so it is not persisted
 * directly through these attributes. Each email field is checked only for format, and the one
 * address field only for length.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Db.VG;

public class SingletonTEditModel
{
    /// <summary>
    /// EmailAddressAttribute treats a null value as valid, so any of these fields may be left empty
    /// and still pass validation; only non-null text is checked for format.
    /// </summary>
    [EmailAddress(ErrorMessage = "Must be a valid email address.")]
    public string EmailFromAddr { get; set; }

    [EmailAddress(ErrorMessage = "Must be a valid email address.")]
    public string EmailDatamaster { get; set; }

    [EmailAddress(ErrorMessage = "Must be a valid email address.")]
    public string EmailWebmaster { get; set; }

    [EmailAddress(ErrorMessage = "Must be a valid email address.")]
    public string EmailSupportVoter { get; set; }

    [EmailAddress(ErrorMessage = "Must be a valid email address.")]
    public string EmailSupportVoterAlt { get; set; }

    [EmailAddress(ErrorMessage = "Must be a valid email address.")]
    public string EmailSupportPanelist { get; set; }

    [EmailAddress(ErrorMessage = "Must be a valid email address.")]
    public string EmailSecurityNotice { get; set; }

    [EmailAddress(ErrorMessage = "Must be a valid email address.")]
    public string EmailVolunteerCoordinator { get; set; }

    /// <summary>
    /// StringLength also accepts null, so this field is optional; for example, a 201-character
    /// value fails with the message shown.
    /// </summary>
    [StringLength(200, ErrorMessage = "Address too long. The maximum number of characters is 200.")]
    public string SpeakerOfHouseAddress { get; set; }
}
