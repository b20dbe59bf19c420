/*
 * Result of a contact search. The total is read from the JSON, and the list starts empty, so
 * Contacts is non-null when the key is absent.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class ResponseVirtuousGetFullContactQuery
    {
        [JsonProperty("total")]
        public int Total { get; set; }
        [JsonProperty("list")]
        public List<ResponseVirtuousContact> Contacts { get; set; } = new List<ResponseVirtuousContact>();
    }
}
