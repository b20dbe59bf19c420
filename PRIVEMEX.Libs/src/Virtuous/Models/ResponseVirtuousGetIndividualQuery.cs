/*
 * Result of an individual search: the count under total and the items under list. Individuals
 * starts as an empty list instead of null.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class ResponseVirtuousGetIndividualQuery
    {
        [JsonProperty("total")]
        public int Total { get; set; }
        [JsonProperty("list")]
        public List<ResponseVirtuousIndividual> Individuals { get; set; } = new List<ResponseVirtuousIndividual>();
    }
}
