/*
 * One filter condition in a query group. Value and SecondaryValue are left out of the JSON when
 * they are null.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class VirtuousCondition
    {
        [JsonProperty("parameter")]
        public string Parameter { get; set; }

        [JsonProperty("operator")]
        public string Operator { get; set; }

        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }

        [JsonProperty("secondaryValue", NullValueHandling = NullValueHandling.Ignore)]
        public string SecondaryValue { get; set; }

        /// <summary>
        /// Ignore drops only nulls, and Values starts as an empty list, so an empty values array is
        /// sent unless Values is set to null.
        /// </summary>
        [JsonProperty("values", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Values { get; set; } = new List<string>();
    }
}
