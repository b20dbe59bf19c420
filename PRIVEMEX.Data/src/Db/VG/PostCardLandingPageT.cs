/*
 * Maps PostCardLandingPageT rows holding headings, blurbs and button text for a page and its
 * popup, tied to one PostCardPremiumT and referenced by many PostCardCreativeT rows, plus audit
 * columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("PostCardLandingPageT")]
public class PostCardLandingPageT
{
    [Key]
    public int PostCardLandingPageK { get; set; }

    [Required]
    [Unicode(false)]
    public string Text { get; set; }

    [Unicode(false)]
    public string Description { get; set; }

    /// <summary>
    /// Headings are capped at 100 characters, while the blurbs below carry no length cap.
    /// </summary>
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
    /// Limited to 12 characters, the tightest cap in this entity.
    /// </summary>
    [Required]
    [StringLength(12)]
    [Unicode(false)]
    public string PopupButtonText { get; set; }

    public int PostCardPremiumK { get; set; }

    /// <summary>
    /// Required makes the column non-nullable even though the CLR type is bool?.
    /// </summary>
    [Required]
    public bool? IsActive { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }

    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }

    public int ModifiedBy { get; set; }

    [ForeignKey("PostCardPremiumK")]
    [InverseProperty("PostCardLandingPageTs")]
    public virtual PostCardPremiumT PostCardPremiumKNavigation { get; set; }

    /// <summary>
    /// Starts as an empty set, so a new instance can take creatives without a null check.
    /// </summary>
    [InverseProperty("PostCardLandingPageKNavigation")]
    public virtual ICollection<PostCardCreativeT> PostCardCreativeTs { get; set; } = new HashSet<PostCardCreativeT>();
}
