/*
 * Entity Framework Core entity for table AccessLevelN, keyed by an integer, with a required label
 * of up to 100 characters, a required Enum name of up to 50, and an optional description.
 * AuthorizationItemTypeAccessLevelR and AuthorizationT rows point back at it through their
 * AccessLevelKNavigation properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AccessLevelN")]
public class AccessLevelN
{
    [Key]
    public int AccessLevelK { get; set; }

    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string Text { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; }

    [Unicode(false)]
    public string Description { get; set; }

    [InverseProperty("AccessLevelKNavigation")]
    public virtual ICollection<AuthorizationItemTypeAccessLevelR> AuthorizationItemTypeAccessLevelRs { get; set; } = new HashSet<AuthorizationItemTypeAccessLevelR>();

    [InverseProperty("AccessLevelKNavigation")]
    public virtual ICollection<AuthorizationT> AuthorizationTs { get; set; } = new HashSet<AuthorizationT>();
}
