/*
 * Object models for officials and their offices, nested inside GeoOfficial. The property names
 * keep the snake_case spelling of the payload keys, so no attributes are needed. There are two
 * root shapes. In GeoCodedRootObject, response.results.candidates holds geocode matches, and each
 * match carries its own officials. In NonGeoCodedRootObject, response.results holds officials
 * directly. An Official leads to Office, then to District and to Chamber, and the Chamber leads to
 * Government and Country. An Official also lists addresses and identifiers. Dates and validity
 * bounds stay strings throughout, and string? marks fields that may be absent.
 */
using System.Collections.Generic;

namespace PRIVEMEX.Libs.Cicero
{
		/// <summary>
		/// The outer class has only an empty constructor and serves as a namespace-like container
		/// for the nested models.
		/// </summary>
		public class GeoOfficial
		{
				public GeoOfficial()
				{
				}

				/// <summary>
				/// city, state and address_1 are declared non-nullable, while the other lines,
				/// phones and faxes are marked as possibly missing.
				/// </summary>
				public class Address
				{
						public string? county { get; set; }
						public string? postal_code { get; set; }
						public string? phone_2 { get; set; }
						public string? phone_1 { get; set; }
						public string? fax_1 { get; set; }
						public string city { get; set; }
						public string? fax_2 { get; set; }
						public string state { get; set; }
						public string address_1 { get; set; }
						public string? address_2 { get; set; }
						public string? address_3 { get; set; }
				}

				/// <summary>
				/// Declares no properties, so any fields inside a district's data object are
				/// dropped when the payload is deserialized.
				/// </summary>
				public class Data
				{
						public Data()
						{
						}
				}

				/// <summary>
				/// valid_from, valid_to and last_update_date are kept as unparsed strings, and
				/// num_officials is an integer count.
				/// </summary>
				public class District
				{
						public string district_type { get; set; }
						public string? city { get; set; }
						public string valid_from { get; set; }
						public string? country { get; set; }
						public string district_id { get; set; }
						public string valid_to { get; set; }
						public string label { get; set; }
						public int sk { get; set; }
						public string subtype { get; set; }
						public string? state { get; set; }
						public int num_officials { get; set; }
						public string last_update_date { get; set; }
						public int id { get; set; }
						public Data data { get; set; }
						public string ocd_id { get; set; }
				}

				/// <summary>
				/// Has the same shape as Country below. valid_to is typed object, so it accepts
				/// null or any JSON value.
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
						public int version { get; set; }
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
						public int version { get; set; }
						public string fips { get; set; }
						public string last_update_date { get; set; }
						public string iso_3 { get; set; }
						public string iso_2 { get; set; }
						public int iso_3_numeric { get; set; }
						public string name_long_local { get; set; }
						public string name_long { get; set; }
				}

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
				/// Counts and flags are typed int and bool, while rules, term lengths, term limits
				/// and dates stay free text.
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
				/// Connects an official to its district, its chamber and the country it represents;
				/// the representing state and city are plain strings.
				/// </summary>
				public class Office
				{
						public string valid_from { get; set; }
						public District district { get; set; }
						public RepresentingCountry representing_country { get; set; }
						public string representing_state { get; set; }
						public string notes { get; set; }
						public string? title { get; set; }
						public string valid_to { get; set; }
						public int sk { get; set; }
						public Chamber chamber { get; set; }
						public string last_update_date { get; set; }
						public string election_rules { get; set; }
						public int id { get; set; }
						public string representing_city { get; set; }
				}

				public class Identifier
				{
						public string valid_from { get; set; }
						public int official { get; set; }
						public string valid_to { get; set; }
						public int sk { get; set; }
						public int version { get; set; }
						public string last_update_date { get; set; }
						public string identifier_type { get; set; }
						public int id { get; set; }
						public string identifier_value { get; set; }
				}

				/// <summary>
				/// Shared by both root shapes. committees and email_addresses are lists of object,
				/// so their elements stay untyped values.
				/// </summary>
				public class Official
				{
						public string last_name { get; set; }
						public List<Address> addresses { get; set; }
						public Office office { get; set; }
                        public string? initial_term_start_date { get; set; }
                        public string? current_term_start_date { get; set; }
                        public string web_form_url { get; set; }
                        public string last_update_date { get; set; }
						public string? salutation { get; set; }
						public string? nickname { get; set; }
						public int id { get; set; }
						public string photo_origin_url { get; set; }
						public string? middle_initial { get; set; }
						public string first_name { get; set; }
						public string? valid_from { get; set; }
						public List<object> committees { get; set; }
						public List<string> notes { get; set; }
						public List<Identifier> identifiers { get; set; }
						public string? name_suffix { get; set; }
						public string valid_to { get; set; }
						public int sk { get; set; }
						public string? term_end_date { get; set; }
						public List<string> urls { get; set; }
						public string? party { get; set; }
						public List<object> email_addresses { get; set; }
				}

				/// <summary>
				/// Holds from, to and total for the officials attached to one candidate.
				/// </summary>
				public class Count
				{
						public int to { get; set; }
						public int total { get; set; }
						public int from { get; set; }
				}

				/// <summary>
				/// One geocode match: the matched address parts, a double score and the officials
				/// found for that location.
				/// </summary>
				public class Candidate
				{
						public string match_postal { get; set; }
						public string geoservice { get; set; }
						public string locator { get; set; }
						public string match_streetaddr { get; set; }
						public List<Official> officials { get; set; }
						public string match_addr { get; set; }
						public string match_subregion { get; set; }
						public string match_region { get; set; }
						public Count count { get; set; }
						public int wkid { get; set; }
						public string match_country { get; set; }
						public double score { get; set; }
						public string match_city { get; set; }
						public string locator_type { get; set; }
						public double y { get; set; }
						public double x { get; set; }
				}

				/// <summary>
				/// Geocoded chain: GeoCodedRootObject holds a response, the response holds results,
				/// and results hold candidates.
				/// </summary>
				public class GeoCodedResults
				{
						public List<Candidate> candidates { get; set; }
				}

				public class GeoCodedResponse
				{
						/// <summary>
						/// errors and messages are lists of object, so their entries stay untyped.
						/// </summary>
						public List<object> errors { get; set; }
						public List<object> messages { get; set; }
						public GeoCodedResults results { get; set; }
				}

				public class GeoCodedRootObject
				{
						public GeoCodedResponse response { get; set; }
				}

				/// <summary>
				/// In the non-geocoded chain, officials sit directly under results, with no
				/// candidate layer.
				/// </summary>
				public class NonGeoCodedResults
				{
						public List<Official> officials { get; set; }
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
