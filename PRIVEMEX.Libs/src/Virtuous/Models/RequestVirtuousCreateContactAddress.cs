/*
 * Request body for creating a contact address. Newtonsoft maps each property to the camel-case key
 * in its attribute, so renaming a C# property keeps its wire name. Nothing is validated here.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    public class RequestVirtuousCreateContactAddress
    {
        [JsonProperty("contactId")]
        public int ContactId { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        /// <summary>
        /// Address is sent under the key address1, while VirtuousAddress uses the property name
        /// Address1 for the same key.
        /// </summary>
        [JsonProperty("address1")]
        public string Address { get; set; }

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

        [JsonProperty("setAsPrimary")]
        public bool SetAsPrimary { get; set; }

        [JsonProperty("startMonth")]
        public int? StartMonth { get; set; } = 1;

        [JsonProperty("startDay")]
        public int? StartDay { get; set; } = 1;

        [JsonProperty("endMonth")]
        public int? EndMonth { get; set; } = 12;

        [JsonProperty("endDay")]
        public int? EndDay { get; set; } = 31;
    }
}
