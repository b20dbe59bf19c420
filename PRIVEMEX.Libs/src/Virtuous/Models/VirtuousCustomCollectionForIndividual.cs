/*
 * Custom collection keyed by id, entityType and name. VirtuousCustomCollection instead uses
 * customCollection-prefixed keys and an instance id.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class VirtuousCustomCollectionForIndividual
    {
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("entityType")]
        public string EntityType { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("fields")]
        public List<VirtuousGenericField> Fields { get; set; }
    }
}
