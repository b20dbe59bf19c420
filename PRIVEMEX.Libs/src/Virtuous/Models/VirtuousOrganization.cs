/*
 * Receives one organization entry. Both flags default to false, so a reply missing isAdministrator
 * or isEnabled reads as not administrator and not enabled. OrganizationID comes from the
 * organizationUserId key.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class VirtuousOrganization
    {
        [JsonProperty("organizationUserId")]
        public int OrganizationID { get; set; }

        [JsonProperty("organizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty("organizationTimeZone")]
        public string OrganizationTimeZone { get; set; }

        [JsonProperty("organizationCulture")]
        public string OrganizationCulture { get; set; }

        [JsonProperty("isAdministrator")]
        public bool IsAdministrator { get; set; } = false;

        [JsonProperty("isEnabled")]
        public bool IsEnabled { get; set; } = false;
    }
}
