/*
 * Maps a group from the course API's JSON: its numeric id, name and user count.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarGroupModel
    {
        [JsonProperty("id")]
        public long ID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("userCount")]
        public int UserCount { get; set; }
    }
}
