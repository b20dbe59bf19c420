/*
 * Reads the batchId value from a response body as an int.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarUserNewResponseModel
    {
        [JsonProperty("batchId")]
        public int BatchId { get; set; }
    }
}
