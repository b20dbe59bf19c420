/*
 * Stores one organization's rating of one candidate on one scorecard, with navigations to the
 * candidate, the organization and the scorecard.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG
{
    public class VoteRatingModel
    {
        public int VRatingK { get; set; }
        public int CanK { get; set; }
        public int VRatingOrgK { get; set; }
        public int VRatingScorecardK { get; set; }

        /// <summary>
        /// The percents are nullable bytes, but ScoreShow and ScoreCumShow are required strings of
        /// up to 200 characters. A row therefore needs display text even when its percent is null.
        /// </summary>
        public byte? ScorePct { get; set; }

        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string ScoreShow { get; set; }
        public byte? ScoreCumPct { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string ScoreCumShow { get; set; }
        public byte? ScoreMainPct { get; set; }
        public byte? ScoreCsrvPct { get; set; }
        public byte? ScoreCsrvCumPct { get; set; }

        public virtual PersonModel Candidate { get; set; }
        public virtual VoteRatingOrganizationModel VoteRatingOrganization { get; set; }
        public virtual VoteRatingScorecardModel VoteRatingScorecard { get; set; }
    }
}
