/*
 * Request body for an individual search, with the same shape as the contact query. Groups start as
 * an empty list and descending defaults to true.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class RequestVirtuousGetInvidualQuery
    {
        [JsonProperty("sortBy")]
        public string SortBy { get; set; }
        [JsonProperty("groups")]
        public List<VirtuousConditionGroup> ConditionGroups { get; set; } = new List<VirtuousConditionGroup>();
        [JsonProperty("descending")]
        public bool IsDescending { get; set; } = true;
    }
}
