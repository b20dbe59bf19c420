/*
 * Holds one candidate per lookup kind; school and judicial share the non-legislative candidate
 * type.
 */
namespace PRIVEMEX.Libs.Cicero
{
    public class CiceroCandidates
    {
        public GeoLegDist.Candidate Legislative { get; set; }
        public GeoNonLegDist.Candidate School { get; set; }
        public GeoNonLegDist.Candidate Judicial { get; set; }
    }
}
