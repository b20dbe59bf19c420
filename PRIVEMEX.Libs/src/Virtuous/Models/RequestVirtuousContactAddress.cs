/*
 * Request body for UpdateContactAddress, which sends it with PUT as JSON to ContactAddress/{id};
 * any property left null goes out as JSON null.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class RequestVirtuousContactAddress
    {
        [JsonProperty("label")]
        public string? Label { get; set; }

        [JsonProperty("address1")]
        public string? Address { get; set; }

        [JsonProperty("address2")]
        public string? Address2 { get; set; }

        [JsonProperty("city")]
        public string? City { get; set; }

        [JsonProperty("state")]
        public string? State { get; set; }

        [JsonProperty("postal")]
        public string? Postal { get; set; }

        [JsonProperty("country")]
        public string? Country { get; set; }

        /// <summary>
        /// This property is not nullable, so it is always sent, and it is false unless a caller
        /// sets it.
        /// </summary>
        [JsonProperty("setAsPrimary")]
        public bool SetAsPrimary { get; set; }

        /// <summary>
        /// The start and end of the address period have only a month and a day, with no year field.
        /// </summary>
        [JsonProperty("startMonth")]
        public int? StartMonth { get; set; }

        [JsonProperty("startDay")]
        public int? StartDay { get; set; }

        [JsonProperty("endMonth")]
        public int? EndMonth { get; set; }

        [JsonProperty("endDay")]
        public int? EndDay { get; set; }
    }
}
