/*
 * Plain name and value pair; both are strings and map to lowercase JSON keys.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class VirtuousGenericField
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
