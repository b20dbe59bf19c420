/*
 * Describes one field definition for an individual: data type, name, display name, allowed
 * options, and a required flag that stays false when the key is absent.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class VirtuousGenericFieldForIndividual
    {
        [JsonProperty("dataType")]
        public string DataType { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("options")]
        public List<string> Options { get; set; }

        [JsonProperty("required")]
        public bool IsRequired { get; set; } = false;
    }
}
