/*
 * Request body for a course invitation; the date defaults to UTC now at construction and required
 * defaults to false.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarInviteUserToCourseRequestModel
    {
        [JsonProperty("clientDatestamp")]
        public DateTime InvitationDate { get; set; } = DateTime.UtcNow;
        [JsonProperty("required")]
        public bool? IsRequired { get; set; } = false;
    }
}
