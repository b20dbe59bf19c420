/*
 * Source and ID of a contact reference. The ID is held as text, not as a number.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;

    public class VirtuousContactReference
    {
        [JsonProperty("source")]
        public string Source { get; set; }

        [JsonProperty("id")]
        public string ID { get; set; }

    }
}
