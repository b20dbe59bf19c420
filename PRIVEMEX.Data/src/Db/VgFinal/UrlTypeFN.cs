using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

/// <summary>
/// Lookup of candidate link types, such as the kind of site a link points to.
/// </summary>
[Table("UrlTypeFN")]
public class UrlTypeFN
{
    public UrlTypeFN()
    {
        CanUrlTypeFRs = new HashSet<CanUrlTypeFR>();
    }

    [Key]
    public int UrlTypeK { get; set; }
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string UrlTypeName { get; set; }
    /// <summary>
    /// There are other tables that are being refrenced to this related table. Making these records inactive without deleting is
    /// the way to use the tables.
    /// </summary>
    [Required]
    public bool? IsActive { get; set; }
    /// <summary>
    /// This sets the display order of link types; it is not a key.
    /// </summary>
    public int SortOrder { get; set; }
    [Unicode(false)]
    public string LogoUrl { get; set; }

    /// <summary>
    /// Each candidate link row points here through its UrlTypeKNavigation property.
    /// </summary>
    [InverseProperty(nameof(CanUrlTypeFR.UrlTypeKNavigation))]
    public virtual ICollection<CanUrlTypeFR> CanUrlTypeFRs { get; set; }
}
