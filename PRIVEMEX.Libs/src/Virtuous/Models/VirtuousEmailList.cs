/*
 * Receives one email list with its subscriber and unsubscribe counts; ID is read from the
 * emailListId key.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class VirtuousEmailList
    {
        [JsonProperty("emailListId")]
        public int ID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("totalUnsubscribes")]
        public int TotalUnsubscribes { get; set; }
    }
}
