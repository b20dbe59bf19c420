using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgFinal
{
    /// <summary>
    /// A candidate's link of one URL type, scoped to an election, race and primary party.
    /// </summary>
    public class CandidateUrlTypeLinkModel
    {
        /// <summary>
        /// This attribute applies to CanUrlTypeK below, across the blank line.
        /// </summary>
        [Key]

        public int CanUrlTypeK { get; set; }
        public int CanK { get; set; }
        public int ElecK { get; set; }

        /// <summary>
        /// Race key will denote item made in the course of processing a (primary) race
        /// default to 0 for items such as interview notes, etc
        /// </summary>
        public int RaceK { get; set; }

        [Required]
        [Unicode(false)]
        [StringLength(20)]
        public string PrimaryPartyK { get; set; } = null!;
        public int UrlTypeK { get; set; }

        /// <summary>
        /// Required link text; UrlType describes which kind of link it is.
        /// </summary>
        [Required][Unicode(false)]
        public string Text { get; set; } = null!;

        public UrlTypeModelF? UrlType { get; set; }
    }
}
