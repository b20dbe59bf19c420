/*
 * Email lists read from the list key, with a separate count read from the total key.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class ResponseVirtuousEmailLists
    {
        [JsonProperty("list")]
        public List<VirtuousEmailList> List { get; set; }
        [JsonProperty("total")]
        public int Total { get; set; }
    }
}
