/*
 * Shape of a contact as read from the JSON and deserialized by Newtonsoft through the keys in the
 * attributes. It nests the contact's address, individuals, references, custom fields and
 * collections, using the shared address, individual and custom-field types. Several related
 * resources arrive as URL strings instead of nested data. The giving totals also arrive as
 * strings.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    public class ResponseVirtuousContact
    {
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("contactType")]
        public string ContactType { get; set; }

        [JsonProperty("isPrivate")]
        public bool IsPrivate { get; set; }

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
        /// The anniversary parts are nullable and kept separate, so a partly known date, such as a
        /// month and day with no year, can be held.
        /// </summary>
        [JsonProperty("anniversaryMonth")]
        public int? AnniversaryMonth { get; set; }

        [JsonProperty("anniversaryDay")]
        public int? AnniversaryDay { get; set; }

        [JsonProperty("anniversaryYear")]
        public int? AnniversaryYear { get; set; }

        /// <summary>
        /// Nullable, so it is null when the JSON value is null or the key is missing.
        /// </summary>
        [JsonProperty("mergedIntoContactId")]
        public int? MergedIntoContactID { get; set; }

        [JsonProperty("address")]
        public VirtuousAddress Address { get; set; }

        /// <summary>
        /// Gift amounts and the last gift date are kept as strings, exactly as received. Any
        /// arithmetic or date comparison needs a parse first.
        /// </summary>
        [JsonProperty("giftAskAmount")]
        public string GiftAskAmount { get; set; }

        [JsonProperty("giftAskType")]
        public string GiftAskType { get; set; }

        [JsonProperty("lifeToDateGiving")]
        public string LifetoDateGiving { get; set; }

        [JsonProperty("yearToDateGiving")]
        public string YearToDateGiving { get; set; }

        [JsonProperty("lastGiftAmount")]
        public string LastGiftAmount { get; set; }

        [JsonProperty("lastGiftDate")]
        public string LastGiftDate { get; set; }

        /// <summary>
        /// Each individual carries its own contact methods and custom fields.
        /// ResponseVirtuousIndividual reads these for its derived email, VoterK and partner values.
        /// </summary>
        [JsonProperty("contactIndividuals")]
        public List<ResponseVirtuousIndividual> ContactIndividuals { get; set; }

        /// <summary>
        /// The property ContactGifts maps to the key contactGiftsUrl, so it holds link text, not
        /// gift data.
        /// </summary>
        [JsonProperty("contactGiftsUrl")]
        public string ContactGifts { get; set; }

        [JsonProperty("contactPassthroughGiftsUrl")]
        public string ContactPassthroughGiftsUrl { get; set; }

        [JsonProperty("contactPlannedGiftsUrl")]
        public string ContactPlannedGiftsUrl { get; set; }

        [JsonProperty("contactRecurringGiftsUrl")]
        public string ContactRecurringGiftsUrl { get; set; }

        [JsonProperty("contactImportantNotesUrl")]
        public string ContactImportantNotesUrl { get; set; }

        [JsonProperty("contactNotesUrl")]
        public string ContactNotesUrl { get; set; }

        [JsonProperty("contactTagsUrl")]
        public string ContactTagsUrl { get; set; }

        [JsonProperty("contactRelationshipsUrl")]
        public string ContactRelationshipsUrl { get; set; }

        [JsonProperty("primaryAvatarUrl")]
        public string PrimaryAvatarUrl { get; set; }

        [JsonProperty("contactReferences")]
        public IEnumerable<VirtuousContactReference> ContactReferences { get; set; }

        [JsonProperty("originSegmentId")]
        public int? OriginSegmentID { get; set; }

        [JsonProperty("originSegment")]
        public string OriginSegment { get; set; }

        /// <summary>
        /// The timestamps are non-nullable DateTime, so a missing key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("createDateTimeUtc")]
        public DateTime CreateDateTimeUtc { get; set; }

        [JsonProperty("modifiedDateTimeUtc")]
        public DateTime ModifiedDateTimeUtc { get; set; }

        /// <summary>
        /// These lists have no initializer, so they stay null when the key is absent from the JSON.
        /// </summary>
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }

        [JsonProperty("organizationGroups")]
        public List<string> OrganizationGroups { get; set; }

        [JsonProperty("customFields")]
        public List<VirtuousCustomFieldTemplate> CustomFields { get; set; }
        [JsonProperty("customCollections")]
        public List<VirtuousCustomCollection> CustomCollections { get; set; }
    }
}
