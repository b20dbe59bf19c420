/*
 * Maps PostCardPremiumT rows, each typed by one PostCardPremiumTypeN and referenced by many
 * PostCardLandingPageT rows; each row carries ReplacementValue and Html text, an active flag and
 * audit columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("PostCardPremiumT")]
public class PostCardPremiumT
{
    [Key]
    public int PostCardPremiumK { get; set; }

    [Required]
    [Unicode(false)]
    public string Text { get; set; }

    [Unicode(false)]
    public string Description { get; set; }

    public int PostCardPremiumTypeK { get; set; }

    /// <summary>
    /// Capped at 100 characters, while Html has no declared limit.
    /// </summary>
    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string ReplacementValue { get; set; }

    [Required]
    [Unicode(false)]
    public string Html { get; set; }

    /// <summary>
    /// Required maps this as non-nullable despite the bool? type.
    /// </summary>
    [Required]
    public bool? IsActive { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }

    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }

    public int ModifiedBy { get; set; }

    [ForeignKey("PostCardPremiumTypeK")]
    [InverseProperty("PostCardPremiumTs")]
    public virtual PostCardPremiumTypeN PostCardPremiumTypeKNavigation { get; set; }

    /// <summary>
    /// Initialized empty, so the collection is never null on a newly constructed instance.
    /// </summary>
    [InverseProperty("PostCardPremiumKNavigation")]
    public virtual ICollection<PostCardLandingPageT> PostCardLandingPageTs { get; set; } = new HashSet<PostCardLandingPageT>();
}
