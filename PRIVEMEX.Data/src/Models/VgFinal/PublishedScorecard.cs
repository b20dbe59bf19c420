/*
 * Holds one organisation's scorecard entry, giving the score both as text and as an integer, and
 * groups entries under a conservative or liberal heading.
 */
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Services;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class PublishedScorecard
    {
        public string Organization { get; set; } = null!;
        public string? OrganizationUrl { get; set; } = string.Empty;
        public string Description { get; set; }
        public string Year { get; set; }
        public string Score { get; set; }
        public int ScoreInt { get; set; }
    }

    public class PublishedScorecardGroup
    {
        /// <summary>
        /// As default enum values, Conservative is 0 and Liberal is 1, so a new group's GroupType
        /// starts as Conservative.
        /// </summary>
        public enum ScorecardGroupType
        {
            Conservative,
            Liberal
        }
        public ScorecardGroupType GroupType { get; set; }
        /// <summary>
        /// This is initialised to null!, so callers must assign the list before reading it.
        /// </summary>
        public List<PublishedScorecard> Scorecards { get; set; } = null!;
    }
}
