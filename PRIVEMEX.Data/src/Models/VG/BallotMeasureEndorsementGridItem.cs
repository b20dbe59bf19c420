/*
 * Flat row for showing a ballot measure's endorsement in a grid, with display strings for the
 * measure, state, election, district and terms.
 */
namespace PRIVEMEX.Data.Models.VG
{
    // this is required b/c we have the extra endorser count property
    public class BallotMeasureEndorsementGridItem
    {
        public int BallotMeasureK { get; set; }
        public string? BallotMeasureText { get; set; }
        public string? StateK { get; set; }
        public string? ElectionName { get; set; }
        public string? VotingDistrict { get; set; }
        public string? TermForAccept { get; set; }
        public string? TermForReject { get; set; }
        /// <summary>
        /// IsFor is a string here, unlike the bool IsFor on the endorser link and endorser models.
        /// </summary>
        public string IsFor { get; set; }
        public int EndorserCount { get; set; } 
        /// <summary>
        /// Starts false on every new row.
        /// </summary>
        public bool StatusHasChanged { get; set; } = false;
    }
}
