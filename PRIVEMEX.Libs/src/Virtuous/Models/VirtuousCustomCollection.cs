/*
 * A custom collection instance with its fields. The JSON keys customCollectionId,
 * customCollectionName and collectionInstanceId map to shorter property names.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class VirtuousCustomCollection
    {
        [JsonProperty("customCollectionId")]
        public int CollectionID { get; set; }

        [JsonProperty("customCollectionName")]
        public string Name { get; set; }

        [JsonProperty("collectionInstanceId")]
        public int InstanceID { get; set; }

        [JsonProperty("fields")]
        public List<VirtuousGenericField> Fields { get; set; }
    }
}
