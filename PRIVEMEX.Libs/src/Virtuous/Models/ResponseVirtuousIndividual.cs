/*
 * Individual as read from the JSON, with contact methods and custom fields that three computed
 * properties search. PrimaryEmail and VoterK are marked JsonIgnore and return an empty string when
 * nothing matches. Partners splits a custom field on pipes, and its result always contains
 * PRIVEMEX. All three read their lists directly, so ContactMethods or CustomFields must be
 * non-null before they are used.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ResponseVirtuousIndividual
    {
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("contactId")]
        public int ContactID { get; set; }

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

        [JsonProperty("isPrimary")]
        public bool IsPrimary { get; set; }

        /// <summary>
        /// CanBePrimary and CanBeSecondary are nullable. IsPrimary and IsSecondary are plain bools,
        /// so they stay false if their keys are absent.
        /// </summary>
        [JsonProperty("canBePrimary")]
        public bool? CanBePrimary { get; set; }

        [JsonProperty("isSecondary")]
        public bool IsSecondary { get; set; }

        [JsonProperty("canBeSecondary")]
        public bool? CanBeSecondary { get; set; }

        [JsonProperty("birthMonth")]
        public int? BirthMonth { get; set; }

        [JsonProperty("birthYear")]
        public int? BirthYear { get; set; }

        [JsonProperty("birthDay")]
        public int? BirthDay { get; set; }

        [JsonProperty("birthDate")]
        public string BirthDate { get; set; }
        [JsonProperty("approximateAge")]
        public int? ApproximateAge { get; set; }

        [JsonProperty("isDeceased")]
        public bool? IsDeceased { get; set; }

        [JsonProperty("passion")]
        public string Passion { get; set; }

        [JsonProperty("avatarUrl")]
        public string AvatarUrl { get; set; }

        [JsonProperty("contactMethods")]
        public List<VirtuousContactMethod> ContactMethods { get; set; }

        [JsonProperty("createDateTimeUtc")]
        public DateTime CreateDateTimeUtc { get; set; }

        [JsonProperty("modifiedDateTimeUtc")]
        public DateTime ModifiedDateTimeUtc { get; set; }

        [JsonProperty("customFields")]
        public List<VirtuousCustomFieldTemplate> CustomFields { get; set; }
        [JsonProperty("customCollections")]
        public List<VirtuousCustomCollection> CustomCollections { get; set; }

        [JsonIgnore]
        public string PrimaryEmail
        {
            get
            {
                // Takes the first method that is primary and whose type, once uppercased, contains
                // EMAIL. For example, Home Email and email both match, but Phone does not. Type
                // must be non-null on every primary method checked.
                VirtuousContactMethod contactMethod = ContactMethods.Where((VirtuousContactMethod x) => x.IsPrimary && x.Type.ToUpper().Contains("EMAIL")).FirstOrDefault();
                if (contactMethod == null)
                {
                    return "";
                }

                return contactMethod.Value;
            }
        }
        [JsonIgnore]
        public string VoterK
        {
            get
            {
                // Name is lowercased before the comparison, so VoterK, VOTERK and voterk all
                // match. The first match wins, and its Value is returned.
                VirtuousCustomFieldTemplate customField = CustomFields.Where((VirtuousCustomFieldTemplate x) => x.Name.ToLower().Equals("voterk")).FirstOrDefault();
                if (customField == null)
                {
                    return "";
                }

                return customField.Value;
            }
        }
        public List<string> Partners
        {
            get
            {
                // A new list is built on every read, so changes to the returned list are not kept.
                List<string> result = new List<string>();
                VirtuousCustomFieldTemplate customFieldTemplate = CustomFields.Where((VirtuousCustomFieldTemplate x) => x.Name.ToLower().Equals("partnerk_list")).FirstOrDefault();
                if (customFieldTemplate != null)
                {
                    // Splitting A|B yields A and B, and PRIVEMEX is then appended, giving A, B,
                    // PRIVEMEX. An empty Value yields a single empty entry before PRIVEMEX. Value
                    // must be non-null.
                    string[] array = customFieldTemplate.Value.Split('|');
                    result.AddRange(array);
                }

                // The result always contains "PRIVEMEX". It is added only when the split did not
                // already yield it.
                if (!result.Contains("PRIVEMEX"))
                {
                    // The Contains check is case sensitive, so an entry of privemex does not stop
                    // PRIVEMEX from being added at the end.
                    result.Add("PRIVEMEX");
                }

                return result;
            }
        }
    }
}
