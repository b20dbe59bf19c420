/*
 * Entity for table AuthorizationItemN, one authorization item with a required description and
 * optional comments. Each item sits in a required AuthorizationAreaN and may be typed by an
 * AuthorizationItemTypeN. AuthorizationT rows refer to it through AuthorizationItemKNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AuthorizationItemN")]
public class AuthorizationItemN
{
    [Key]
    public int AuthorizationItemK { get; set; }

    public int AuthorizationAreaK { get; set; }

    [Required]
    [Unicode(false)]
    public string Description { get; set; }

    [Unicode(false)]
    public string Comments { get; set; }

    /// <summary>
    /// Unlike the lookup tables' Enum columns, this one is not Required and may be null.
    /// </summary>
    [StringLength(100)]
    [Unicode(false)]
    public string Enum { get; set; }

    [StringLength(1000)]
    [Unicode(false)]
    public string SubArea { get; set; }

    /// <summary>
    /// Nullable, so the type link is optional: an item with null here has no AuthorizationItemTypeN
    /// and reaches no access levels through AuthorizationItemTypeAccessLevelR.
    /// </summary>
    public int? AuthorizationItemTypeK { get; set; }

    [ForeignKey("AuthorizationAreaK")]
    [InverseProperty("AuthorizationItemNs")]
    public virtual AuthorizationAreaN AuthorizationAreaKNavigation { get; set; }

    [ForeignKey("AuthorizationItemTypeK")]
    [InverseProperty("AuthorizationItemNs")]
    public virtual AuthorizationItemTypeN AuthorizationItemTypeKNavigation { get; set; }

    [InverseProperty("AuthorizationItemKNavigation")]
    public virtual ICollection<AuthorizationT> AuthorizationTs { get; set; } = new HashSet<AuthorizationT>();
}
