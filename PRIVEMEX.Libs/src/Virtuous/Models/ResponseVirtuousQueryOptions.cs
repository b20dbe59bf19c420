/*
 * Describes which query parameters can be used and how. Each Option names a parameter, its type,
 * the operators it accepts and any fixed values. OperatorOption says whether an operator needs a
 * value and whether several values are allowed.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class OperatorOption
    {
        [JsonProperty("operator")]
        public string Operator { get; set; }

        [JsonProperty("multipleValuesAllowed")]
        public bool MultipleValuesAllowed { get; set; }

        [JsonProperty("valueRequired")]
        public bool ValueRequired { get; set; }
    }

    public class Option
    {
        [JsonProperty("parameter")]
        public string Parameter { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("operatorOptions")]
        public List<OperatorOption> OperatorOptions { get; set; }

        [JsonProperty("valueOptions")]
        public List<string> ValueOptions { get; set; }
    }

    public class ResponseVirtuousQueryOptions
    {
        /// <summary>
        /// The property name is lowercase, and the attribute maps it to the options key.
        /// </summary>
        [JsonProperty("options")]
        public List<Option> options { get; set; }

        [JsonProperty("operatorOptions")]
        public List<OperatorOption> OperatorOptions { get; set; }
    }
}
