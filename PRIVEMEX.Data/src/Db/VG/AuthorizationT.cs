/*
 * Maps AuthorizationT, where each row grants one role an access level on one authorization item
 * and records who created it and when. The three navigations resolve the role, the item and the
 * access level from their int keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AuthorizationT")]
[Index("AuthorizationItemK", Name = "IX_AuthorizationT_AuthorizationItemK")]
[Index("AuthorizationRoleK", Name = "IX_AuthorizationT_AuthorizationRoleK")]
[Index("AuthorizationRoleK", "AuthorizationItemK", Name = "IX_RoleK_ItemK_AuthorizationT", IsUnique = true)]
public class AuthorizationT
{
    [Key]
    public int AuthorizationK { get; set; }

    public int AuthorizationRoleK { get; set; }

    public int AuthorizationItemK { get; set; }

    public int AccessLevelK { get; set; }

    /// <summary>
    /// Stored as SQL Server datetime, which cannot hold dates before 1753, so an unset
    /// DateTime.MinValue fails on save.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime CreatedDate { get; set; }

    public int CreatedBy { get; set; }

    [ForeignKey("AccessLevelK")]
    [InverseProperty("AuthorizationTs")]
    public virtual AccessLevelN AccessLevelKNavigation { get; set; } = null!;

    [ForeignKey("AuthorizationItemK")]
    [InverseProperty("AuthorizationTs")]
    public virtual AuthorizationItemN AuthorizationItemKNavigation { get; set; } = null!;

    [ForeignKey("AuthorizationRoleK")]
    [InverseProperty("AuthorizationTs")]
    public virtual AuthorizationRoleN AuthorizationRoleKNavigation { get; set; } = null!;
}
