/*
 * Request body that CreateContact posts to contact/transaction to create a contact from flat name,
 * email, phone and address fields. A new instance already holds defaults for the reference source,
 * contact type, email and phone types, tags and email lists. Callers may overwrite any of these
 * before posting. Properties left null are still serialized and sent as JSON null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class RequestVirtuousCreateContact
    {

        [JsonProperty("referenceId")]
        public string ReferenceId { get; set; }

        [JsonProperty("name")]
        public string? Name { get; set; }

        [JsonProperty("firstName")]
        public string? FirstName { get; set; }

        [JsonProperty("lastName")]
        public string? LastName { get; set; }

        [JsonProperty("suffix")]
        public string? Suffix { get; set; }

        [JsonProperty("email")]
        public string? Email { get; set; }

        [JsonProperty("phone")]
        public string? Phone { get; set; }

        [JsonProperty("address1")]
        public string? Address1 { get; set; }

        [JsonProperty("address2")]
        public string? Address2 { get; set; }

        [JsonProperty("city")]
        public string? City { get; set; }

        [JsonProperty("state")]
        public string? State { get; set; }
        /// <summary>
        /// This property is sent under the JSON name "postal" even though its C# name is ZipCode.
        /// </summary>
        [JsonProperty("postal")]
        public string? ZipCode { get; set; }

        [JsonProperty("country")]
        public string? Country { get; set; }

        [JsonProperty("originSegmentCode")]
        public string? OriginSegmentCode { get; set; }

        [JsonProperty("customFields")]
        public VirtuousCustomFieldForCreateContact? CustomFields { get; set; }


        [JsonProperty("referenceSource")]
        public string? ReferenceSource { get; set; } = "tordeVik";

        [JsonProperty("contactType")]
        public string ContactType { get; set; } = "Household";

        [JsonProperty("emailType")]
        public string EmailType { get; set; } = "Other";

        [JsonProperty("phoneType")]
        public string PhoneType { get; set; } = "Other";

        [JsonProperty("tags")]
        public string Tags { get; set; } = "priveMex";

        /// <summary>
        /// Each instance gets its own new six-entry list, so changing one contact's lists does not
        /// affect another; setting the property to null sends JSON null.
        /// </summary>
        [JsonProperty("emailLists")]
        public List<string>? EmailLists { get; set; } = new List<string> { "General Communications", "Educational Emails", "Election Notices", "Events", "Volunteer Opportunities", "Fundraising" };

    }
}
