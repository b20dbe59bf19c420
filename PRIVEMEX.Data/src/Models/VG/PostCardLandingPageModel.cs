/*
 * Landing page entity for postcard campaigns. It holds the page heading and blurb, the popup
 * heading, blurb and button text, a linked premium, an active flag and audit fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class PostCardLandingPageModel
{
    [Key]
    public int PostCardLandingPageK { get; set; }
    [Required]
    [Unicode(false)]
    public string Text { get; set; }
    [Unicode(false)]
    public string Description { get; set; }
    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string PageHeading { get; set; }
    [Required]
    [Unicode(false)]
    public string PageBlurb { get; set; }
    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string PopupHeading { get; set; }
    [Required]
    [Unicode(false)]
    public string PopupBlurb { get; set; }
    /// <summary>
    /// The button text is capped at 12 characters and the headings at 100; the blurbs have no
    /// length limit here.
    /// </summary>
    [Required]
    [StringLength(12)]
    [Unicode(false)]
    public string PopupButtonText { get; set; }
    /// <summary>
    /// Key value of the premium; PostCardPremium holds the loaded row, which
    /// PostCardCreativeModel.PremiumName reads.
    /// </summary>
    public int PostCardPremiumK { get; set; }
    /// <summary>
    /// Required on a nullable bool, so validation rejects null.
    /// </summary>
    [Required]
    public bool? IsActive { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }
    public int CreatedBy { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }
    public int ModifiedBy { get; set; }
    public PostCardPremiumModel PostCardPremium { get; set; }
}
