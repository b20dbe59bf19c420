/*
 * Lookup entity for table AuthorizationItemTypeN with a label and an Enum name of at most ten
 * characters each. It collects the AuthorizationItemN rows that name it, and through
 * AuthorizationItemTypeAccessLevelRs it lists the access levels paired with this type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AuthorizationItemTypeN")]
public class AuthorizationItemTypeN
{
    [Key]
    public int AuthorizationItemTypeK { get; set; }

    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string Text { get; set; }

    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string Enum { get; set; }

    [InverseProperty("AuthorizationItemTypeKNavigation")]
    public virtual ICollection<AuthorizationItemN> AuthorizationItemNs { get; set; } = new HashSet<AuthorizationItemN>();

    [InverseProperty("AuthorizationItemTypeKNavigation")]
    public virtual ICollection<AuthorizationItemTypeAccessLevelR> AuthorizationItemTypeAccessLevelRs { get; set; } = new HashSet<AuthorizationItemTypeAccessLevelR>();
}
