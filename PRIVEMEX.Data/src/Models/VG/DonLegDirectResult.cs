/*
 * Carries one organization rating of a legislator, with the score in several forms, the
 * legislator's names, the organization's details and an optional donor key.
 */
using System;
using PRIVEMEX.Data.Libs.Extensions;

namespace PRIVEMEX.Data.Models.VG {
    public class DonLegDirectResult : IEquatable<DonLegDirectResult> {
        public int VRatingOrgK { get; set; }
        public int VRatingScorecardK { get; set; }
        public byte? ScorePct { get; set; }
        public string ScoreShow { get; set; }
        public byte? ScoreCumPct { get; set; }
        public string ScoreCumShow { get; set; }
        public byte? ScoreMainPct { get; set; }
        public int LegislatorPersK { get; set; }
        public string LegislatorLastFirst { get; set; }
        public string LegislatorFullName { get; set; }
        public string OrgName { get; set; }
        public string OrgDescription { get; set; }
        public string OrgAbbrev { get; set; }
        public int OrgWeightK { get; set; }
        public int? DonK { get; set; }

        /// <summary>
        /// Two rows are equal when VRatingOrgK and LegislatorPersK match, whatever the scores or
        /// texts; collections that use EqualityComparer.Default, such as HashSet or Distinct,
        /// therefore keep one row per organization and legislator pair.
        /// </summary>
        public bool Equals(DonLegDirectResult other) {
            if (other == null) {
                return false;
            } else if (ReferenceEquals(this, other)) {
                return true;
            } else {
                return VRatingOrgK.Equals(other.VRatingOrgK) && LegislatorPersK.Equals(other.LegislatorPersK);
            }
        }

        /// <summary>
        /// Hashes only the two fields that Equals compares, so equal rows always share a hash code;
        /// XOR of the two hashes makes swapped values, e.g. (4, 7) and (7, 4), collide, which is
        /// allowed but not distinguished.
        /// </summary>
        public override int GetHashCode() {
            int hashProductName = VRatingOrgK.GetDeterministicHashCode();
            int hashProductCode = LegislatorPersK.GetDeterministicHashCode();
            return hashProductName ^ hashProductCode;
        }
        public string Scorecard { get; set; }
    }
}
