/*
 * Describes the JSON reply of the coverage request as nested classes for Json.NET to fill.
 * EndPoint gives the relative path, and RootObject is the root type for deserializing the body,
 * with the data reached through Response.Result.Coverages. Each Coverage has a name, its chambers,
 * its Admin1 subdivisions and a NonLegislative block. Each Admin1 in turn lists Localities. Every
 * level carries its own chamber names as plain strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Cicero
{
    public class CiceroCoverage
    {
        /// <summary>
        /// Returns only a fixed relative path, with no leading slash and no query string.
        /// </summary>
        public static string EndPoint()
        {
            return $"coverage";
        }

        public class RootObject
        {
            [JsonProperty("response")]
            public Response Response { get; set; }
        }

        public class Response
        {
            /// <summary>
            /// Errors and messages are object lists, so Json.NET keeps each item as an untyped JSON
            /// token rather than a typed model.
            /// </summary>
            [JsonProperty("errors")]
            public List<object> Errors { get; set; }

            [JsonProperty("messages")]
            public List<object> Messages { get; set; }

            [JsonProperty("results")]
            public Result Result { get; set; }
        }

        public class Result
        {
            [JsonProperty("coverage")]
            public List<Coverage> Coverages { get; set; }
        }

        public class Coverage
        {
            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("chambers")]
            public List<string> Chambers { get; set; }

            [JsonProperty("admin1")]
            public List<Admin1> Admin1 { get; set; }

            [JsonProperty("nonLegislative")]
            public NonLegislative NonLegislative { get; set; }
        }

        public class Admin1
        {
            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("chambers")]
            public List<string> Chambers { get; set; }

            [JsonProperty("localities")]
            public List<Locality> Localities { get; set; }
        }

        public class Locality
        { 
            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("chambers")]
            public List<string> Chambers { get; set; }
        }

        public class NonLegislative
        {
            [JsonProperty("description")]
            public string Description { get; set; }

            [JsonProperty("types")]
            public List<string> Types { get; set; }
        }
    }
}
