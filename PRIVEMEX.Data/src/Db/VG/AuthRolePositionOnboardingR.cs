/*
 * Maps the AuthRolePositionOnboardingR table, where each row links a staff position and an
 * onboarding status to an authorization role. The three int columns are the foreign keys, and the
 * three navigations load the rows they point to. Each parent class lists these rows back through
 * its AuthRolePositionOnboardingRs collection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// The unique index covers all three keys, so a given position, status and role can be stored
/// together only once, and a second insert of the same triple fails in the database.
/// </summary>
[Table("AuthRolePositionOnboardingR")]
[Index("StaffPositionK", "StaffOnboardingStatusK", "AuthorizationRoleK", Name = "IX_AuthRolePositionOnboardingR", IsUnique = true)]
public class AuthRolePositionOnboardingR
{
    public int StaffPositionK { get; set; }

    public int StaffOnboardingStatusK { get; set; }

    public int AuthorizationRoleK { get; set; }

    [Unicode(false)]
    public string? Description { get; set; }

    [Key]
    public int AuthRolePositionOnboardingK { get; set; }

    [ForeignKey("AuthorizationRoleK")]
    [InverseProperty("AuthRolePositionOnboardingRs")]
    public virtual AuthorizationRoleN AuthorizationRoleKNavigation { get; set; } = null!;

    [ForeignKey("StaffOnboardingStatusK")]
    [InverseProperty("AuthRolePositionOnboardingRs")]
    public virtual StaffOnboardingStatusN StaffOnboardingStatusKNavigation { get; set; } = null!;

    [ForeignKey("StaffPositionK")]
    [InverseProperty("AuthRolePositionOnboardingRs")]
    public virtual StaffPositionN StaffPositionKNavigation { get; set; } = null!;
}
