/*
 * Stores a named scorecard of a rating organization, linked by VRatingOrgK to its
 * VoteRatingOrganizationModel.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace PRIVEMEX.Data.Models.VG
{
    public class VoteRatingScorecardModel
    {
        [Key]
        public int VRatingScorecardK { get; set; }
        public int VRatingOrgK { get; set; }

        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string Text { get; set; }

        /// <summary>
        /// Mapped to the SQL datetime column type instead of the provider's default date type.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime DateCreated { get; set; }

        public VoteRatingOrganizationModel VoteRatingOrganization { get; set; }
    }
}
