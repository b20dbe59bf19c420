/*
 * Body that ArchiveUsers posts; it serializes as an object holding a userIds array.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarArchiveUsersModel
    {
        [JsonProperty("userIds")]
        public List<string> UserIds { get; set; }
    }
}
