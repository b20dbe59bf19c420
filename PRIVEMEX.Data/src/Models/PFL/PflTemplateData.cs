/*
 * Holds the flat string values for one subscriber's templated message: subscriber name, email,
 * subject, and the leader's scripture, prayer, devotional, photo, office, contact details and
 * links, plus school text and an unsubscribe link. Each JsonPropertyName attribute pins the
 * serialized key to the exact property name. System.Text.Json therefore emits these PascalCase
 * keys even when a camelCase or other naming policy is configured. Template placeholders must use
 * exactly these keys.
 */
using System.Text.Json.Serialization;

namespace PRIVEMEX.Data.Models.PFL
{
    public class PflTemplateData
    {
        [JsonPropertyName("SubscriberName")]
        public string SubscriberName { get; set; }

        [JsonPropertyName("SubscriberEmail")]
        public string SubscriberEmail { get; set; }

        [JsonPropertyName("Subject")]
        public string Subject { get; set; }

        [JsonPropertyName("LeaderScripture")]
        public string LeaderScripture { get; set; }

        [JsonPropertyName("LeaderPrayer")]
        public string LeaderPrayer { get; set; }

        [JsonPropertyName("LeaderDevotionalName")]
        public string LeaderDevotionalName { get; set; }

        [JsonPropertyName("LeaderDevotionalURL")]
        public string LeaderDevotionalURL { get; set; }

        [JsonPropertyName("LeaderPhotoURL")]
        public string LeaderPhotoURL { get; set; }

        [JsonPropertyName("LeaderName")]
        public string LeaderName { get; set; }

        [JsonPropertyName("LeaderOffice")]
        public string LeaderOffice { get; set; }

        [JsonPropertyName("LeaderPhone")]
        public string LeaderPhone { get; set; }

        [JsonPropertyName("LeaderAddress")]
        public string LeaderAddress { get; set; }

        [JsonPropertyName("LeaderContactFormName")]
        public string LeaderContactFormName { get; set; }

        [JsonPropertyName("LeaderContactFormURL")]
        public string LeaderContactFormURL { get; set; }

        /// <summary>
        /// Websites come as two fixed name/URL slots rather than a list. A template reads each slot
        /// by its own key, and a third site would need a new property pair.
        /// </summary>
        [JsonPropertyName("LeaderWebsite1Name")]
        public string LeaderWebsite1Name { get; set; }

        [JsonPropertyName("LeaderWebsite1URL")]
        public string LeaderWebsite1URL { get; set; }

        [JsonPropertyName("LeaderWebsite2Name")]
        public string LeaderWebsite2Name { get; set; }

        [JsonPropertyName("LeaderWebsite2URL")]
        public string LeaderWebsite2URL { get; set; }

        [JsonPropertyName("SchoolText")]
        public string SchoolText { get; set; }

        [JsonPropertyName("UnsubscribeLink")]
        public string UnsubscribeLink { get; set; }
    }
}
