/*
 * Receives one entry of a course's module list. SequenceNumber is nullable, so a module without a
 * sequence number keeps null instead of 0.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarCourseModuleModel
    {
        [JsonProperty("id")]
        public long ID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("thumbUrl")]
        public string ThumbUrl { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("sequenceNumber")]
        public int? SequenceNumber { get; set; }
    }
}
