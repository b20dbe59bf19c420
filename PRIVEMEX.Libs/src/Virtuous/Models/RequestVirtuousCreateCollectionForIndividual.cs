/*
 * Request body that UpdateCollectionForIndividual posts to add a named custom collection, with its
 * fields, for one individual.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Virtuous.Models
{
    public class RequestVirtuousCreateCollectionForIndividual
    {
        public RequestVirtuousCreateCollectionForIndividual()
        {

        }

        [JsonProperty("name")]
        public string? Name { get; set; }

        [JsonProperty("fields")]
        public List<VirtuousGenericField>? Fields { get; set; }
    }
}
