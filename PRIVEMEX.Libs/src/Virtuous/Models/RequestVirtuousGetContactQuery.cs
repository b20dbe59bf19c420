/*
 * Request body for a contact search. Groups start as an empty list and descending starts as true,
 * so an untouched instance sends an empty groups array with descending set.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class RequestVirtuousGetContactQuery
    {
        [JsonProperty("sortBy")]
        public string SortBy { get; set; }
        [JsonProperty("groups")]
        public List<VirtuousConditionGroup> ConditionGroups { get; set; } = new List<VirtuousConditionGroup>();
        [JsonProperty("descending")]
        public bool IsDescending { get; set; } = true;
    }
}
