/*
 * Holds the names and email of one user to create, with JSON keys firstName, lastName and email.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class TrakstarUserNewModel
    {
        [JsonProperty("firstName")]
        public string Firstname { get; set; }
        [JsonProperty("lastName")]
        public string Lastname { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
    }
}
