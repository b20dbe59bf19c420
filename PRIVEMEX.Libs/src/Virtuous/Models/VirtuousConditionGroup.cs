/*
 * A group of conditions sent under the conditions key, starting as an empty list.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class VirtuousConditionGroup
    {
        [JsonProperty("conditions")]
        public List<VirtuousCondition> Conditions { get; set; } = new List<VirtuousCondition>();
    }
}
