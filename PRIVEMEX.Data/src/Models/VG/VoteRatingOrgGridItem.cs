/*
 * Flat row for an organization grid. It carries display names for the state, weight and status,
 * plus a count of the organization's ratings.
 */
namespace PRIVEMEX.Data.Models.VG
{
    public class VoteRatingOrgGridItem
    {
        public int VRatingOrgK { get; set; }
        public string OrganizationName { get; set; }
        public string StateK { get; set; }
        public string WeightName { get; set; }
        public string ScoreCardText { get; set; }
        public bool IsActive { get; set; }
        public string StatusName { get; set; }
        public int RatingCount { get; set; }
    }
}
