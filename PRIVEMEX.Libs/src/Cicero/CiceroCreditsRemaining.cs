/*
 * Models the reply of the credits-remaining request. EndPoint gives its fixed relative path, and
 * RootObject is the root for deserializing a body whose results hold the credit balance, the
 * overdraft limit and a list of usable batches.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Cicero
{
    public class CiceroCreditsRemaining
    {
        public static string EndPoint()
        {
            return $"account/credits_remaining";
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
            /// This is a public field, not a property; Json.NET binds public fields too, so
            /// "results" still fills it.
            /// </summary>
            [JsonProperty("results")]
            public Result Result;
        }

        public class Result
        {
            [JsonProperty("credit_balance")]
            public int CreditBalance { get; set; }

            [JsonProperty("overdraft_limit")]
            public int OverdraftLimit { get; set; }

            [JsonProperty("usable_batches")]
            public List<UsableBatch> UsableBatches { get; set; }
        }

        /// <summary>
        /// Every batch value is a string, numeric ones included, so callers must parse them before
        /// doing arithmetic.
        /// </summary>
        public class UsableBatch
        {
            [JsonProperty("discount")]
            public string Discount { get; set; }

            [JsonProperty("cost")]
            public string Cost { get; set; }

            [JsonProperty("created")]
            public string Created { get; set; }

            [JsonProperty("credits_remaining")]
            public string CreditsRemaining { get; set; }

            [JsonProperty("expiration_time")]
            public string ExpirationTime { get; set; }

            [JsonProperty("credits_purchased")]
            public string CreditsPurchased { get; set; }
        }
    }
}
