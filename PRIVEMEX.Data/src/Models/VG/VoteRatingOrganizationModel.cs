/*
 * Describes a rating organization. It holds its type, weight and home-state keys, descriptive
 * text, change tracking and an optional verifier.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace PRIVEMEX.Data.Models.VG
{
    public class VoteRatingOrganizationModel
    {
        [Key]
        [Required]
        public int VRatingOrgK { get; set; }
        public byte VRatingTypeK { get; set; }
        /// <summary>
        /// Points to a VoteRatingWeightModel row. VoteRatingScoreSet accepts only the weight keys
        /// 1, 0 and -1 and throws on any other value.
        /// </summary>
        public int VoteRatingWeightK { get; set; }
        public string Text { get; set; }
        public string Abbrev { get; set; }
        public string City { get; set; }
        public string StateK { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public string VotingRecUrl { get; set; }
        public DateTime LastChanged { get; set; }
        public int LastChangedByK { get; set; }
        public int? VerifiedByK { get; set; }
        public string ChangeLog { get; set; }
        /// <summary>
        /// IsActive is nullable, so an organization can be marked neither active nor inactive.
        /// </summary>
        public bool? IsActive { get; set; }

        public USStateModel USState { get; set; }
        public VoteRatingTypeModel VoteRatingType { get; set; }
        public virtual VoteRatingWeightModel VoteRatingWeight { get; set; }
    }
}
