/*
 * Models the JSON replies of non-legislative district lookups, whose candidates fill the School
 * and Judicial slots of CiceroCandidates. As in GeoLegDist, a geocoded reply nests Candidate
 * matches under response.results.candidates, and a non-geocoded reply puts a CiceroDistrictList
 * directly under results. Here every level, results included, is a property.
 */
using System.Collections.Generic;

namespace PRIVEMEX.Libs.Cicero
{
    public class GeoNonLegDist
    {
        /// <summary>
        /// Separate from GeoLegDist.Count despite having the same shape.
        /// </summary>
        public class Count
        {
            public int to { get; set; }
            public int total { get; set; }
            public int from { get; set; }
        }

        /// <summary>
        /// Unlike the legislative candidate, it has no officials; it adds match_country,
        /// match_subregion and a partial_match flag.
        /// </summary>
        public class Candidate
        {
            public Count count { get; set; }
            public string match_postal { get; set; }
            public int wkid { get; set; }
            public string match_country { get; set; }
            public CiceroDistrictList districts { get; set; }
            public string locator { get; set; }
            public double score { get; set; }
            public string match_region { get; set; }
            public string match_city { get; set; }
            public string match_addr { get; set; }
            public double y { get; set; }
            public double x { get; set; }
            public string match_subregion { get; set; }
            public bool partial_match { get; set; }
            public string geoservice { get; set; }
        }

        public class GeoCodedResults
        {
            public List<Candidate> candidates { get; set; }
        }

        public class GeoCodedResponse
        {
            public List<object> errors { get; set; }
            public List<object> messages { get; set; }
            public GeoCodedResults results { get; set; }
        }

        public class GeoCodedRootObject
        {
            public GeoCodedResponse response { get; set; }
        }

        public class NonGeoCodedResults
        {
            /// <summary>
            /// These districts arrive without officials; CountByDistrict and VotingDistrict apply
            /// as they do for legislative results.
            /// </summary>
            public CiceroDistrictList districts { get; set; }
        }

        public class NonGeoCodedResponse
        {
            public List<object> errors { get; set; }
            public List<object> messages { get; set; }
            public NonGeoCodedResults results { get; set; }
        }

        public class NonGeoCodedRootObject
        {
            public NonGeoCodedResponse response { get; set; }
        }
    }
}
