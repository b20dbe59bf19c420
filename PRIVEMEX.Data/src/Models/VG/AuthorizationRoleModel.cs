/*
 * Declares two entities. The first is an authorization role with its name of up to 100 characters,
 * an optional description, an automatic flag, audit fields and its authorization rows. The second
 * is a link row that ties a role to a staff position and an onboarding status.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG
{
    public class AuthorizationRoleModel
    {
        [Key]
        public int AuthorizationRoleK { get; set; }
        [Required, StringLength(100), Unicode(false)]
        public string Text { get; set; }
        [Unicode(false)]
        public string? Description { get; set; }
        public bool IsAutomatic { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public List<AuthorizationModel>? Authorizations { get; set; }
    }

    /// <summary>
    /// Each row pairs one StaffPositionK and one StaffOnboardingStatusK with an AuthorizationRoleK.
    /// The three navigation properties correspond to those three keys.
    /// </summary>
    public class AuthRolePositionOnboardingModel
    {
        public int AuthRolePositionOnboardingK { get; set; }
        public int StaffPositionK { get; set; }
        public int StaffOnboardingStatusK { get; set; }
        public int AuthorizationRoleK { get; set; }
        [Unicode(false)]
        public string Description { get; set; }
        public AuthorizationRoleModel AuthorizationRole { get; set; }
        public StaffPositionModel StaffPosition { get; set; }
        public StaffOnboardingStatusModel StaffOnboardingStatus { get; set; }
    }
}
