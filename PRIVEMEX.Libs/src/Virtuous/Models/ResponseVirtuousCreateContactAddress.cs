/*
 * Address as returned after creation. It has the same keys as VirtuousAddress plus creation and
 * modification timestamps, and its Address property maps to address1.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System;

    public class ResponseVirtuousCreateContactAddress
    {
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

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

        /// <summary>
        /// The create request sends setAsPrimary, while this result reports the outcome as
        /// isPrimary alongside canBePrimary.
        /// </summary>
        [JsonProperty("isPrimary")]
        public bool IsPrimary { get; set; }

        [JsonProperty("canBePrimary")]
        public bool CanBePrimary { get; set; }

        /// <summary>
        /// Unlike the request, these range fields have no defaults, so they are null when the
        /// response omits them.
        /// </summary>
        [JsonProperty("startMonth")]
        public int? StartMonth { get; set; }

        [JsonProperty("startDay")]
        public int? StartDay { get; set; }

        [JsonProperty("endMonth")]
        public int? EndMonth { get; set; }

        [JsonProperty("endDay")]
        public int? EndDay { get; set; }

        /// <summary>
        /// Non-nullable, so an absent timestamp becomes DateTime.MinValue.
        /// </summary>
        [JsonProperty("createDateTimeUtc")]
        public DateTime CreateDateTimeUtc { get; set; }

        [JsonProperty("modifiedDateTimeUtc")]
        public DateTime ModifiedDateTimeUtc { get; set; }
    }
}
