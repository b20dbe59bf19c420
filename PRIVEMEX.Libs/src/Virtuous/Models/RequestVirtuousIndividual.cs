/*
 * Request body describing an individual, serialized by Newtonsoft under the camel-case keys in the
 * attributes. The four birth fields set NullValueHandling.Ignore at the property level, so their
 * keys are left out of the JSON when they are null. The other nullable fields have no such
 * setting.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class RequestVirtuousIndividual
    {
        [JsonProperty("prefix")]
        public string Prefix { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("middleName")]
        public string MiddleName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("suffix")]
        public string Suffix { get; set; }

        [JsonProperty("gender")]
        public string Gender { get; set; }

        /// <summary>
        /// IsPrimary and IsSecondary are sent under setAsPrimary and setAsSecondary. Because they
        /// are nullable, they can be left unset instead of being forced to false.
        /// </summary>
        [JsonProperty("setAsPrimary")]
        public bool? IsPrimary { get; set; }

        [JsonProperty("setAsSecondary")]
        public bool? IsSecondary { get; set; }

        [JsonProperty("birthMonth", NullValueHandling = NullValueHandling.Ignore)]
        public int? BirthMonth { get; set; }

        [JsonProperty("birthYear", NullValueHandling = NullValueHandling.Ignore)]
        public int? BirthYear { get; set; }

        [JsonProperty("birthDay", NullValueHandling = NullValueHandling.Ignore)]
        public int? BirthDay { get; set; }

        [JsonProperty("birthDate", NullValueHandling = NullValueHandling.Ignore)]
        public string BirthDate { get; set; }

        [JsonProperty("approximateAge")]
        public int? ApproximateAge { get; set; }

        [JsonProperty("isDeceased")]
        public bool? IsDeceased { get; set; }

        [JsonProperty("passion")]
        public string Passion { get; set; }

        [JsonProperty("avatarUrl")]
        public string AvatarUrl { get; set; }

        /// <summary>
        /// Both lists start empty, so a new instance has non-null lists that can be added to
        /// without a null check.
        /// </summary>
        [JsonProperty("customFields")]
        public List<VirtuousCustomFieldTemplate> CustomFields { get; set; } = new List<VirtuousCustomFieldTemplate>();
        [JsonProperty("customCollections")]
        public List<VirtuousCustomCollection> CustomCollections { get; set; } = new List<VirtuousCustomCollection>();
    }
}
