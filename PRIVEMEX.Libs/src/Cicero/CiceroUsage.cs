/*
 * Models the account usage report for a date range. EndPoint builds the path, and RootObject is
 * the root for deserializing a reply whose results are a list of year-and-month entries. Each
 * entry has a count, the credits used and a breakdown by activity type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Cicero
{
    public class CiceroUsage
    {
        /// <summary>
        /// Both dates are formatted as yyyy-MM-dd with the time of day dropped, giving
        /// "account/usage/&lt;start&gt;/to/&lt;end&gt;"; neither their order nor the range is
        /// checked here.
        /// </summary>
        public static string EndPoint(DateTime startDate, DateTime endDate)
        {
            return $"account/usage/{startDate:yyyy-MM-dd}/to/{endDate:yyyy-MM-dd}";
        }

        public class RootObject
        {
            [JsonProperty("response")]
            public Response Response { get; set; }
        }

        public class Response
        {
            [JsonProperty("errors")]
            public List<object> Errors { get; set; }

            [JsonProperty("messages")]
            public List<object> Messages { get; set; }

            /// <summary>
            /// A list, unlike the single Result of the other reply models, and held in a public
            /// field that Json.NET still fills.
            /// </summary>
            [JsonProperty("results")]
            public List<Result> Results;
        }

        public class Result
        {
            [JsonProperty("count")]
            public int Count { get; set; }

            [JsonProperty("year")]
            public int Year { get; set; }

            [JsonProperty("month")]
            public int Month { get; set; }

            [JsonProperty("credits_used")]
            public int CreditsUsed { get; set; }

            [JsonProperty("activity_types")]
            public List<ActivityType> ActivityTypes { get; set; }
        }

        public class ActivityType
        {
            /// <summary>
            /// Count is a string here but an int on Result.
            /// </summary>
            [JsonProperty("count")]
            public string Count { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("credits_used")]
            public int CreditsUsed { get; set; }
        }
    }
}
