/*
 * One way to reach an individual, such as an email. PrimaryEmail on ResponseVirtuousIndividual
 * picks the primary method whose Type contains EMAIL in any case.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    public class VirtuousContactMethod
    {
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("isOptedIn")]
        public bool IsOptedIn { get; set; }

        [JsonProperty("isPrimary")]
        public bool IsPrimary { get; set; }

        [JsonProperty("canBePrimary")]
        public bool CanBePrimary { get; set; }
    }
}
