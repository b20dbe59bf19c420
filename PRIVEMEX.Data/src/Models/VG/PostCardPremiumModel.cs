/*
 * Premium offered on a postcard landing page. It holds an Html body, a ReplacementValue of at most
 * 100 characters, a required active flag and audit fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class PostCardPremiumModel
{
    [Key]
    public int PostCardPremiumK { get; set; }
    [Required]
    [Unicode(false)]
    public string Text { get; set; }
    [Unicode(false)]
    public string Description { get; set; }
    /// <summary>
    /// Uses the PostCardPremiumType enum, the same type PostCardPremiumTypeModel uses as its key,
    /// so the two match without a cast.
    /// </summary>
    public Libs.DbEnums.PostCardPremiumType PostCardPremiumTypeK { get; set; }
    [StringLength(100)]
    [Unicode(false)]
    public string ReplacementValue { get; set; }
    [Required]
    [Unicode(false)]
    public string Html { get; set; }
    [Required]
    public bool? IsActive { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }
    public int CreatedBy { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }
    public int ModifiedBy { get; set; }
    public PostCardPremiumTypeModel PostCardPremiumType { get; set; }
}
