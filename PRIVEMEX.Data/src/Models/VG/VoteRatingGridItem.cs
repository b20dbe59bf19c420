/*
 * Flat row for a candidate rating grid that joins scorecard, candidate, office and race details.
 * Both ratings are display strings, not numbers, and RaceSortIndex is a plain integer sort value.
 */
namespace PRIVEMEX.Data.Models.VG
{
    public class VoteRatingGridItem
    {
        public int VRatingScorecardK { get; set; }
        public int CandidatePersK { get; set; }
        public string StateK { get; set; }
        public string CandidateNameLastFirst { get; set; }
        public string CandidatePartyState { get; set; }
        public string CandidateAddress { get; set; }
        public string OfficeHeldNow { get; set; }
        public string RaceName { get; set; }
        public string SessionRating { get; set; }
        public string CumulativeRating { get; set; }
        public int RaceSortIndex { get; set; }
        public bool StatusHasChanged { get; set; }
    }
}
