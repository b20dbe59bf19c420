/*
 * Maps PostcardPagenamN rows, each a Text of up to 20 characters with an active flag, referenced
 * by many PostCardCreativeT rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("PostcardPagenamN")]
public class PostcardPagenamN
{
    [Key]
    public int PostcardPagenamK { get; set; }

    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string Text { get; set; }

    /// <summary>
    /// Required makes the column non-nullable despite the bool? type.
    /// </summary>
    [Required]
    public bool? IsActive { get; set; }

    [InverseProperty("PostcardPagenamKNavigation")]
    public virtual ICollection<PostCardCreativeT> PostCardCreativeTs { get; set; } = new HashSet<PostCardCreativeT>();
}
