/*
 * Defines JSON shapes for custom fields. One is a flat object of named contact fields sent when a
 * contact is created, one is a field definition with a data type and an option list, and one is a
 * name and value template with a display name and type. The C# property names differ from the wire
 * keys, which come from each JsonProperty attribute.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class VirtuousCustomFieldForCreateContact
    {
        /// <summary>
        /// This default and those of PartnerKList and NewEmailSubscriber are set on every new
        /// instance, so a caller only has to fill the district and address fields.
        /// </summary>
        [JsonProperty("org_relationship")]
        public string OrganizationRelationship { get; set; } = "priveMex";

        [JsonProperty("partnerk_list")]
        public string PartnerKList { get; set; } = "PRIVEMEX";

        [JsonProperty("voterk")]
        public string VoterK { get; set; }

        [JsonProperty("c_county_district")]
        public string County { get; set; }

        [JsonProperty("c_congressional_district")]
        public string CongressionalDistrict { get; set; }

        [JsonProperty("c_state_upper_district")]
        public string StateUpperDistrict { get; set; }

        [JsonProperty("c_state_lower_district")]
        public string StateLowerDistrict { get; set; }

        [JsonProperty("c_state_board_of_education")]
        public string StateBoardOfEducation { get; set; }

        [JsonProperty("c_school_unified_district")]
        public string SchoolUnifiedDistrict { get; set; }

        [JsonProperty("c_judicial_district_court")]
        public string JudicialDistrictCourt { get; set; }

        [JsonProperty("c_judicial_court_appeals")]
        public string JudicialCourtOfAppeals { get; set; }

        [JsonProperty("c_voting_street_address")]
        public string VotingAddress { get; set; }
        
        [JsonProperty("c_voting_city")]
        public string VotingCity { get; set; }

        [JsonProperty("c_voting_state")]
        public string VotingState { get; set; }

        [JsonProperty("c_voting_zip")]
        public string VotingZip { get; set; }

        /// <summary>
        /// The wire key contains spaces, and the value is the string "True", not a JSON boolean.
        /// </summary>
        [JsonProperty("New Email Subscriber")]
        public string NewEmailSubscriber { get; set; } = "True";
    }

    public class VirtuousCustomFieldForObjects
    {
        /// <summary>
        /// Explicitly null by default; with Newtonsoft's default null handling it is sent as null
        /// unless set.
        /// </summary>
        [JsonProperty("dataType")]
        public string DataType { get; set; } = null;

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("options")]
        public List<string> Options { get; set; }
    }

    /// <summary>
    /// Carries one field value along with its name, display name and data type, all as strings.
    /// </summary>
    public class VirtuousCustomFieldTemplate
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("dataType")]
        public string DataType { get; set; }
    }
}
