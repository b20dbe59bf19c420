/*
 * Holds the reply of the auth endpoint that AuthorizeUser reads. Newtonsoft fills each property
 * from the camelCase key in its JsonProperty attribute, and ID stays 0 if userId is absent.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class ResponseAuthorizeUserModel
    {
        [JsonProperty("userId")]
        public long ID { get; set; }

        [JsonProperty("userFirstName")]
        public string FirstName { get; set; }

        [JsonProperty("userLastName")]
        public string LastName { get; set; }

        [JsonProperty("userEmail")]
        public string Email { get; set; }

        [JsonProperty("userDisplayName")]
        public string DisplayName { get; set; }

        [JsonProperty("dashboardUrl")]
        public string DashboardUrl { get; set; }
    }
}
