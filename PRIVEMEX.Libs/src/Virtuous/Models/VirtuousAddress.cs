/*
 * Address as stored on a contact, bound from JSON by the keys in the attributes, with a computed
 * single-line form.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    public class VirtuousAddress
    {
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("address1")]
        public string Address1 { get; set; }

        [JsonProperty("address2")]
        public string Address2 { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("postal")]
        public string Postal { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("isPrimary")]
        public bool IsPrimary { get; set; }

        [JsonProperty("canBePrimary")]
        public bool CanBePrimary { get; set; }

        [JsonProperty("startMonth")]
        public int? StartMonth { get; set; }

        [JsonProperty("startDay")]
        public int? StartDay { get; set; }

        [JsonProperty("endMonth")]
        public int? EndMonth { get; set; }

        [JsonProperty("endDay")]
        public int? EndDay { get; set; }

        /// <summary>
        /// FullAddress is marked JsonIgnore, so it is not serialized or read from JSON.
        /// </summary>
        [JsonIgnore]
        public string FullAddress
        {
            get
            {
                // Joins Address1, City, State and Postal, for example 10 Main St, Springfield, IL
                // 62701. Address2 and Country are left out. Null parts become empty text, but the
                // separators stay.
                return $"{Address1}, {City}, {State} {Postal}";
            }
        }
    }
}
