/*
 * Lookup row for premium types keyed directly by the PostCardPremiumType enum, with display Text,
 * the Enum name, a Description and an HtmlTemplate.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class PostCardPremiumTypeModel
{
    [Key]
    public Libs.DbEnums.PostCardPremiumType PostCardPremiumTypeK { get; set; }
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Text { get; set; }
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; }
    [Unicode(false)]
    public string Description { get; set; }
    /// <summary>
    /// Optional, with no Required attribute or length limit.
    /// </summary>
    [Unicode(false)]
    public string HtmlTemplate { get; set; }
}
