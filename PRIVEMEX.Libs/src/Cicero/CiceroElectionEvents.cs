/*
 * Builds the relative path and query fragments for the election-event request and models its JSON
 * reply. EndPoint, DateParameters and PaginationParameters each return a separate piece for
 * joining, and the two parameter builders return text without a leading '&' or '?'. RootObject is
 * the root for deserializing the reply. Its result carries a Count and a list of ElectionEvent
 * entries, each with Chambers that lead to a Government and its Country.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace PRIVEMEX.Libs.Cicero
{
    public class CiceroElectionEvents
    {
        /// <summary>
        /// Fixed relative path; query text from the two builders below is joined to it separately.
        /// </summary>
        public static string EndPoint()
        {
            return $"election_event";
        }

        /// <summary>
        /// Each non-null bound appends "&amp;name=value" with the date formatted as yyyy-MM-dd,
        /// dropping any time of day; a null bound is skipped. With both set the result is
        /// "election_expire_date_on_or_after=&lt;start&gt;&amp;election_expire_date_before=&lt;end&gt;",
        /// and with neither it is empty.
        /// </summary>
        public static string DateParameters(DateTime? notEarlierThan = null, DateTime? notLaterThan = null)
        {
            string Result = "";

            if ((notEarlierThan != null))
            {
                Result = $"{Result}&election_expire_date_on_or_after={notEarlierThan:yyyy-MM-dd}";
            }

            if ((notLaterThan != null))
            {
                Result = $"{Result}&election_expire_date_before={notLaterThan:yyyy-MM-dd}";
            }

            // Strips the '&' left in front by the first appended pair, so one or two parameters
            // start cleanly.
            return Result.Trim('&');
        }

        /// <summary>
        /// Works like DateParameters: offset 20 and max 10 give "offset=20&amp;max=10", only max 10
        /// gives "max=10", and neither gives an empty string. Zero is not null, so offset 0 is
        /// still written as "offset=0".
        /// </summary>
        public static string PaginationParameters(int? offset = null, int? max = null)
        {
            string Result = "";

            if ((offset != null))
            {
                Result = $"{Result}&offset={offset}";
            }

            if ((max != null))
            {
                Result = $"{Result}&max={max}";
            }

            return Result.Trim('&');
        }

        /// <summary>
        /// Root type to deserialize the reply into; everything else is reached from Response.
        /// </summary>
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
            /// This is a public field rather than a property; Json.NET binds it from "results" all
            /// the same.
            /// </summary>
            [JsonProperty("results")]
            public Result Result;
        }

        public class Result
        {
            [JsonProperty("count")]
            public Count Count { get; set; }

            [JsonProperty("election_events")]
            public List<ElectionEvent> ElectionEvents { get; set; }
        }

        public class Count
        {
            [JsonProperty("to")]
            public int To { get; set; }

            [JsonProperty("total")]
            public int Total { get; set; }

            [JsonProperty("from")]
            public int From { get; set; }
        }

        /// <summary>
        /// Both date values are kept as strings, so callers parse them before comparing. The JSON
        /// names are mapped onto different C# names through the attributes.
        /// </summary>
        public class ElectionEvent
        {
            [JsonProperty("id")]
            public int ID { get; set; }

            [JsonProperty("sk")]
            public int SurrogateKey { get; set; }

            [JsonProperty("label")]
            public string ElectionName { get; set; }

            [JsonProperty("chambers")]
            public List<Chamber> Chambers { get; set; }

            [JsonProperty("election_date_text")]
            public string ElectionDate { get; set; }

            [JsonProperty("election_expire_date")]
            public string ElectionExpirationDate { get; set; }

            [JsonProperty("is_approximate")]
            public bool IsApproximate { get; set; }

            [JsonProperty("is_local")]
            public bool IsLocal { get; set; }

            [JsonProperty("is_state")]
            public bool IsState { get; set; }

            [JsonProperty("is_national")]
            public bool IsNational { get; set; }

            [JsonProperty("is_by_election")]
            public bool IsSpecialElection { get; set; }

            [JsonProperty("is_referendum")]
            public bool IsReferendum { get; set; }

            [JsonProperty("is_primary_election")]
            public bool IsPrimary { get; set; }

            [JsonProperty("is_runoff_election")]
            public bool IsRunoff { get; set; }

            [JsonProperty("is_transnational")]
            public bool IsTransnational { get; set; }

            [JsonProperty("urls")]
            public List<string> Urls { get; set; }

            [JsonProperty("remarks")]
            public string Remarks { get; set; }

            [JsonProperty("last_update_date")]
            public string LastUpdateDate { get; set; }

            /// <summary>
            /// These two carry no JsonProperty, so they bind to "valid_from" and "valid_to" by
            /// their own names.
            /// </summary>
            public string valid_from { get; set; }
            public string valid_to { get; set; }
        }

        /// <summary>
        /// Rules, term details and contact fields are all free-text strings; only ID and
        /// OfficialCount are numeric.
        /// </summary>
        public class Chamber
        {
            [JsonProperty("id")]
            public int ID { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("name_formal")]
            public string FormalName { get; set; }

            [JsonProperty("name_native_language")]
            public string NameNativeLanguage { get; set; }

            [JsonProperty("government")]
            public Government Government { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("official_count")]
            public int OfficialCount { get; set; }

            [JsonProperty("term_length")]
            public string TermLength { get; set; }

            [JsonProperty("term_limit")]
            public string TermLimit { get; set; }

            [JsonProperty("election_frequency")]
            public string ElectionFrequency { get; set; }

            [JsonProperty("election_rules")]
            public string ElectionRules { get; set; }

            [JsonProperty("vacancy_rules")]
            public string VacancRules { get; set; }

            [JsonProperty("redistricting_rules")]
            public string RedistrictingRules { get; set; }

            [JsonProperty("inauguration_rules")]
            public string InaugurationRules { get; set; }

            [JsonProperty("url")]
            public string Url { get; set; }

            [JsonProperty("contact_phone")]
            public string ContactPhone { get; set; }

            [JsonProperty("contact_email")]
            public string ContactEmail { get; set; }

            [JsonProperty("remarks")]
            public string Remarks { get; set; }

            [JsonProperty("last_update_date")]
            public string LastUpdateDate { get; set; }

            /// <summary>
            /// It has no attribute either and binds by its own snake_case name.
            /// </summary>
            public string legislature_update_date { get; set; }
        }

        /// <summary>
        /// Owner of a chamber; Country is nested one level deeper.
        /// </summary>
        public class Government
        {
            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("city")]
            public string City { get; set; }

            [JsonProperty("state")]
            public string State { get; set; }

            [JsonProperty("country")]
            public Country Country { get; set; }
        }

        /// <summary>
        /// Only ID and SurrogateKey have explicit JSON names; the remaining properties are bound by
        /// their C# names under the serializer's settings.
        /// </summary>
        public class Country
        {
            [JsonProperty("id")]
            public int ID { get; set; }

            [JsonProperty("sk")]
            public int SurrogateKey { get; set; }

            public string Status { get; set; }

            public string NameShort { get; set; }

            public string NameShortISO { get; set; }

            public string NameShortLocal { get; set; }

            public string NameShortUN { get; set; }

            public string NameLong { get; set; }

            public string NameLongLocal { get; set; }

            public string GMI3 { get; set; }

            public string ISO2 { get; set; }

            public string ISO3 { get; set; }

            public int ISO3Numeric { get; set; }

            public string FIPS { get; set; }

            public string LastUpdateString { get; set; }
        }
    }
}
