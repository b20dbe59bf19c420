/*
 * Maps a StaffOnboardingStatusN lookup row with display Text, an Enum name and an optional
 * Description. It also exposes the AuthRolePositionOnboardingR and PersT rows that refer to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("StaffOnboardingStatusN")]
    public partial class StaffOnboardingStatusN
    {
        /// <summary>
        /// Both collections start as empty HashSets so that related rows can be added without null
        /// checks.
        /// </summary>
        public StaffOnboardingStatusN()
        {
            AuthRolePositionOnboardingRs = new HashSet<AuthRolePositionOnboardingR>();
            PersTs = new HashSet<PersT>();
        }

        [Key]
        public int StaffOnboardingStatusK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }
        /// <summary>
        /// Required and at most 50 characters, but nothing declared here makes it unique.
        /// </summary>
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }
        [Unicode(false)]
        public string Description { get; set; }

        [InverseProperty(nameof(AuthRolePositionOnboardingR.StaffOnboardingStatusKNavigation))]
        public virtual ICollection<AuthRolePositionOnboardingR> AuthRolePositionOnboardingRs { get; set; }
        [InverseProperty(nameof(PersT.StaffOnboardingStatusKNavigation))]
        public virtual ICollection<PersT> PersTs { get; set; }
    }
}
