/*
 * Maps PostCardPremiumTypeN rows naming kinds of PostCardPremiumT, each with a Text, an Enum name,
 * an optional Description and an HtmlTemplate, together with the premiums of that kind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("PostCardPremiumTypeN")]
public class PostCardPremiumTypeN
{
    [Key]
    public int PostCardPremiumTypeK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Text { get; set; }

    /// <summary>
    /// Enum is Required and capped at 50 characters, like Text.
    /// </summary>
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; }

    [Unicode(false)]
    public string Description { get; set; }

    [Unicode(false)]
    public string HtmlTemplate { get; set; }

    [InverseProperty("PostCardPremiumTypeKNavigation")]
    public virtual ICollection<PostCardPremiumT> PostCardPremiumTs { get; set; } = new HashSet<PostCardPremiumT>();
}
