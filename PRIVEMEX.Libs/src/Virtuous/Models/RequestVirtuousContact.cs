/*
 * Request body for updating a contact. UpdateContact in VirtuousApiService maps a
 * ResponseVirtuousContact into this type with AutoMapper, and PutAsync then serializes it with
 * Newtonsoft.Json default settings. Each property goes out under its JsonProperty name, and any
 * property left unset is sent as JSON null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class RequestVirtuousContact
    {
        [JsonProperty("contactType")]
        public string ContactType { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("informalName")]
        public string InformalName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("website")]
        public string WebSite { get; set; }

        [JsonProperty("maritalStatus")]
        public string MaritalStatus { get; set; }

        /// <summary>
        /// The anniversary is split into three separate nullable parts, so a month and day can be
        /// sent while the year stays null.
        /// </summary>
        [JsonProperty("anniversaryMonth")]
        public int? AnniversaryMonth { get; set; }

        [JsonProperty("anniversaryDay")]
        public int? AnniversaryDay { get; set; }

        [JsonProperty("anniversaryYear")]
        public int? AnniversaryYear { get; set; }

        [JsonProperty("originSegmentId")]
        public int? OriginSegmentID { get; set; }

        [JsonProperty("isPrivate")]
        public bool? IsPrivate { get; set; }

        [JsonProperty("customFields")]
        public List<VirtuousCustomFieldTemplate>? CustomFields { get; set; }

        [JsonProperty("customCollections")]
        public List<VirtuousCustomCollection>? CustomCollections { get; set; }

    }
}
