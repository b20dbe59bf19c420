/*
 * Postcard creative entity that points to a page name and a landing page and carries audit fields.
 * Its read-only name properties follow those navigations, and go through the landing page to its
 * premium. Each returns an empty string when a link is not loaded.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class PostCardCreativeModel
{
    [Key]
    public int PostCardCreativeK { get; set; }
    [Required]
    [Unicode(false)]
    public string Text { get; set; }
    [Unicode(false)]
    public string Description { get; set; }
    public int PostcardPagenamK { get; set; }
    /// <summary>
    /// Stored as SQL datetime, as are the created and modified times.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime MailingDate { get; set; }
    /// <summary>
    /// Nullable yet Required, so validation rejects a null IsActive.
    /// </summary>
    [Required]
    public bool? IsActive { get; set; }
    public int PostCardLandingPageK { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }
    public int CreatedBy { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }
    public int ModifiedBy { get; set; }
    public PostCardLandingPageModel PostCardLandingPage { get; set; }
    public PostcardPagenamModel PostcardPagename { get; set; }
    public string PageName {
        get {
            return PostcardPagename?.Text ?? "";
        }
    }
    public string LandingPageName {
        get {
            return PostCardLandingPage?.Text ?? string.Empty;
        }
    }
    /// <summary>
    /// Two steps, from the landing page to its premium; a null at either step gives an empty
    /// string.
    /// </summary>
    public string PremiumName {
        get {
            return PostCardLandingPage?.PostCardPremium?.Text ?? string.Empty;
        }
    }
}
