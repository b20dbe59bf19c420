/*
 * Models the JSON replies of legislative district lookups in two shapes. A geocoded reply holds a
 * list of Candidate matches, each with its match details, its own districts and the officials
 * found for it. A non-geocoded reply holds a district list directly. Both shapes wrap their
 * results in a response with errors and messages. Officials lead to an Office, which links a
 * CiceroDistrict to a Chamber, its Government and Country, so district labels come from the same
 * CiceroDistrict code used elsewhere. Properties use the JSON snake_case names themselves, so
 * binding needs no attributes.
 */
using PRIVEMEX.Data;
using System.Collections.Generic;

namespace PRIVEMEX.Libs.Cicero
{
    public class GeoLegDist
    {
        /// <summary>
        /// Root type for a geocoded reply; the candidates sit at response.results.candidates.
        /// </summary>
        public class GeoCodedRootObject
        {
            public GeoCodedResponse response { get; set; }
        }

        public class GeoCodedResponse
        {
            /// <summary>
            /// Errors and messages stay untyped object lists, as in the other reply models.
            /// </summary>
            public List<object> errors { get; set; }
            public List<object> messages { get; set; }
            /// <summary>
            /// This is a public field, not a property; Json.NET still fills it from "results".
            /// </summary>
            public GeoCodedResults results;
        }

        public class GeoCodedResults
        {
            public List<Candidate> candidates { get; set; }
        }

        /// <summary>
        /// Root type for a reply without geocoding, whose districts sit directly at
        /// response.results.districts with no candidate level.
        /// </summary>
        public class NonGeoCodedRootObject
        {
            public NonGeoCodedResponse response { get; set; }
        }

        public class NonGeoCodedResponse
        {
            public List<object> errors { get; set; }
            public List<object> messages { get; set; }
            public NonGeoCodedResults results;
        }

        public class NonGeoCodedResults
        {
            /// <summary>
            /// Typed as CiceroDistrictList, so CountByDistrict and each entry's VotingDistrict work
            /// on the result as it is.
            /// </summary>
            public CiceroDistrictList districts { get; set; }
        }

        /// <summary>
        /// The match_ fields, score and locator describe the match itself; districts and officials
        /// belong to this candidate only.
        /// </summary>
        public class Candidate
        {
            public Count count { get; set; }
            public string match_addr { get; set; }
            public string match_streetaddr { get; set; }
            public string match_city { get; set; }
            public string match_region { get; set; }
            public string match_postal { get; set; }
            public double score { get; set; }
            public int wkid { get; set; }
            public string locator { get; set; }
            /// <summary>
            /// Districts for this candidate alone, held as a CiceroDistrictList so that
            /// CountByDistrict and VotingDistrict apply.
            /// </summary>
            public CiceroDistrictList districts { get; set; }
            /// <summary>
            /// Each official reaches its district and chamber through office.
            /// </summary>
            public List<Official> officials { get; set; }
            public string locator_type { get; set; }
            public double y { get; set; }
            public double x { get; set; }
            public string geoservice { get; set; }
        }

        /// <summary>
        /// Same shape as GeoNonLegDist.Count but a separate type, so values don't pass between the
        /// two without copying.
        /// </summary>
        public class Count
        {
            public int to { get; set; }
            public int total { get; set; }
            public int from { get; set; }
        }

        /// <summary>
        /// Holds up to three address lines, two phones and two faxes, all as strings.
        /// </summary>
        public class Address
        {
            public string county { get; set; }
            public string postal_code { get; set; }
            public string phone_2 { get; set; }
            public string phone_1 { get; set; }
            public string fax_1 { get; set; }
            public string city { get; set; }
            public string fax_2 { get; set; }
            public string state { get; set; }
            public string address_1 { get; set; }
            public string address_2 { get; set; }
            public string address_3 { get; set; }
        }

        /// <summary>
        /// Snake_case counterpart of CiceroElectionEvents.ElectionEvent; as a separate type,
        /// instances don't convert between the two. valid_to is typed object, so whatever JSON
        /// value arrives, including null, binds as is.
        /// </summary>
        public class ElectionEvent
        {
            public bool is_approximate { get; set; }
            public string last_update_date { get; set; }
            public string remarks { get; set; }
            public List<Chamber> chambers { get; set; }
            public string election_date_text { get; set; }
            public int id { get; set; }
            public bool is_local { get; set; }
            public string election_expire_date { get; set; }
            public string valid_from { get; set; }
            public bool is_national { get; set; }
            public bool is_state { get; set; }
            public bool is_by_election { get; set; }
            public bool is_referendum { get; set; }
            public object valid_to { get; set; }
            public string label { get; set; }
            public int sk { get; set; }
            public bool is_primary_election { get; set; }
            public List<object> urls { get; set; }
            public bool is_runoff_election { get; set; }
            public bool is_transnational { get; set; }
        }

        /// <summary>
        /// Has the same fields as Country but is a separate type; Office.representing_country uses
        /// this one, while Government.country uses Country.
        /// </summary>
        public class RepresentingCountry
        {
            public string status { get; set; }
            public string name_short { get; set; }
            public string gmi_3 { get; set; }
            public string valid_from { get; set; }
            public string name_short_iso { get; set; }
            public string name_short_local { get; set; }
            public object valid_to { get; set; }
            public int id { get; set; }
            public int sk { get; set; }
            public string name_short_un { get; set; }
            public string fips { get; set; }
            public string last_update_date { get; set; }
            public string iso_3 { get; set; }
            public string iso_2 { get; set; }
            public int iso_3_numeric { get; set; }
            public string name_long_local { get; set; }
            public string name_long { get; set; }
        }

        public class Country
        {
            public string status { get; set; }
            public string name_short { get; set; }
            public string gmi_3 { get; set; }
            public string valid_from { get; set; }
            public string name_short_iso { get; set; }
            public string name_short_local { get; set; }
            public object valid_to { get; set; }
            public int id { get; set; }
            public int sk { get; set; }
            public string name_short_un { get; set; }
            public string fips { get; set; }
            public string last_update_date { get; set; }
            public string iso_3 { get; set; }
            public string iso_2 { get; set; }
            public int iso_3_numeric { get; set; }
            public string name_long_local { get; set; }
            public string name_long { get; set; }
        }

        /// <summary>
        /// Carries the country of a chamber's government.
        /// </summary>
        public class Government
        {
            public string city { get; set; }
            public string state { get; set; }
            public string name { get; set; }
            public Country country { get; set; }
            public string notes { get; set; }
            public string type { get; set; }
        }

        /// <summary>
        /// Rules, terms and contacts are free text; official_count is an int, and
        /// is_chamber_complete and has_geographic_representation are flags.
        /// </summary>
        public class Chamber
        {
            public string vacancy_rules { get; set; }
            public string legislature_update_date { get; set; }
            public int official_count { get; set; }
            public int id { get; set; }
            public string term_length { get; set; }
            public bool is_chamber_complete { get; set; }
            public string name_native_language { get; set; }
            public string type { get; set; }
            public string name_formal { get; set; }
            public string election_frequency { get; set; }
            public Government government { get; set; }
            public string redistricting_rules { get; set; }
            public string inauguration_rules { get; set; }
            public string contact_email { get; set; }
            public string last_update_date { get; set; }
            public string remarks { get; set; }
            public string name { get; set; }
            public string url { get; set; }
            public string contact_phone { get; set; }
            public string notes { get; set; }
            public bool has_geographic_representation { get; set; }
            public string election_rules { get; set; }
            public string term_limit { get; set; }
        }
        /// <summary>
        /// Ties an official to a district and a chamber; representing_state and representing_city
        /// are plain strings beside the nested representing_country.
        /// </summary>
        public class Office
        {
            public string valid_from { get; set; }
            /// <summary>
            /// A full CiceroDistrict, so VotingDistrict works on an office's district as on any
            /// other.
            /// </summary>
            public CiceroDistrict district { get; set; }
            public RepresentingCountry representing_country { get; set; }
            public string representing_state { get; set; }
            public string notes { get; set; }
            public string title { get; set; }
            public string valid_to { get; set; }
            public int sk { get; set; }
            public Chamber chamber { get; set; }
            public string last_update_date { get; set; }
            public string election_rules { get; set; }
            public int id { get; set; }
            public string representing_city { get; set; }
        }

        /// <summary>
        /// Name parts, term dates and urls are strings; committees, notes, identifiers and
        /// email_addresses are object lists whose items stay untyped JSON tokens.
        /// </summary>
        public class Official
        {
            public string last_name { get; set; }
            public List<Address> addresses { get; set; }
            public Office office { get; set; }
            public string initial_term_start_date { get; set; }
            public string current_term_start_date { get; set; }
            public string last_update_date { get; set; }
            public string salutation { get; set; }
            public int id { get; set; }
            public string photo_origin_url { get; set; }
            public string middle_initial { get; set; }
            public string first_name { get; set; }
            public string valid_from { get; set; }
            public List<object> committees { get; set; }
            public List<object> notes { get; set; }
            public List<object> identifiers { get; set; }
            public string name_suffix { get; set; }
            public string valid_to { get; set; }
            public int sk { get; set; }
            public string term_end_date { get; set; }
            public List<string> urls { get; set; }
            public string party { get; set; }
            public List<object> email_addresses { get; set; }
        }
    }
}
