/*
 * Request body for creating users in a batch, with required course IDs, optional course IDs and
 * group IDs.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarUserNewRequestModel
    {
        [JsonProperty("users")]
        public List<TrakstarUserNewModel> Users { get; set; }
        [JsonProperty("requiredCourseIds")]
        public List<int> RequiredCourseIds { get; set; }
        /// <summary>
        /// Optional courses are sent under the plain 'courseIds' key.
        /// </summary>
        [JsonProperty("courseIds")]
        public List<int> OptionalCourseIds { get; set; }
        [JsonProperty("groupIds")]
        public List<int> GroupIds { get; set; }
        [JsonProperty("clientDatestamp")]
        public string ClientDateTimestamp { get; set; }
        [JsonProperty("batchId")]
        public int BatchId { get; set; }

        public TrakstarUserNewRequestModel()
        {
            // Holds the local date only, in yyyy-MM-dd form, unlike the invite model's UTC
            // DateTime.
            ClientDateTimestamp = DateTime.Now.ToString("yyyy-MM-dd");
        }
    }
}
