/*
 * Maps the AuthorizationRoleN table of named roles and holds the collection side of three
 * relationships: role grants per position and onboarding status, per-item access rows, and
 * person-to-role links. Each collection starts as an empty HashSet, so code can add to it on a new
 * role before any save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AuthorizationRoleN")]
public class AuthorizationRoleN
{
    [Key]
    public int AuthorizationRoleK { get; set; }

    /// <summary>
    /// Required, at most 100 characters and stored as non-Unicode, so characters outside the
    /// column's code page may not be kept as typed.
    /// </summary>
    [Required]
    [Unicode(false)]
    [StringLength(100)]
    public string Text { get; set; } = null!;

    [Unicode(false)]
    public string? Description { get; set; }

    public bool IsAutomatic { get; set; }

    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }

    [InverseProperty("AuthorizationRoleKNavigation")]
    public virtual ICollection<AuthRolePositionOnboardingR> AuthRolePositionOnboardingRs { get; set; } = new HashSet<AuthRolePositionOnboardingR>();

    [InverseProperty("AuthorizationRoleKNavigation")]
    public virtual ICollection<AuthorizationT> AuthorizationTs { get; set; } = new HashSet<AuthorizationT>();

    [InverseProperty("AuthorizationRoleKNavigation")]
    public virtual ICollection<PersAuthorizationRoleR> PersAuthorizationRoleRs { get; set; } = new HashSet<PersAuthorizationRoleR>();
}
