/*
 * Lookup of URL kinds with a display order and an optional logo. Through the inverse navigation it
 * lists the person-URL links that use each kind.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("UrlTypeN")]
public class UrlTypeN
{
    [Key]
    public int UrlTypeK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string UrlTypeName { get; set; }

    /// <summary>
    /// A nullable bool made mandatory by [Required], so the column itself never holds null.
    /// </summary>
    [Required]
    public bool? IsActive { get; set; }

    public int SortOrder { get; set; }

    [Unicode(false)]
    public string LogoUrl { get; set; }

    [InverseProperty("UrlTypeKNavigation")]
    public virtual ICollection<PersUrlTypeR> PersUrlTypeRs { get; set; } = new HashSet<PersUrlTypeR>();
}
