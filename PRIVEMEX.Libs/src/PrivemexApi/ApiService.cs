/*
 * Thin JSON client for a REST API rooted at BaseURL. Each public call creates and disposes its own
 * HttpClient, sets the standard headers, sends the request and hands the reply to a parser that
 * deserializes 2xx bodies with Newtonsoft.Json. Non-2xx replies with a body throw
 * HttpResponseException carrying that body and the status code. Replies whose Content is null go
 * to HandleNoContent, which throws for every status. Among the public calls, only GetListAsync
 * turns an HttpResponseException into a null result.
 */
using System.Net.Http.Json;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.PrivemexApi
{
    public class ApiService : IApiService
    {
        /// <summary>
        /// Concatenated to endpoints with no separator, except in PostAsync with a body, which
        /// adjusts the slash.
        /// </summary>
        public string BaseURL { get; private set; }

        public ApiService(string baseURL)
        {
            BaseURL = baseURL;
        }

        #region | I Api Service | =>
        public async Task<T?> GetAsync<T>(string endpoint, string parameters = "") where T : class
        {
            using (var httpClient = new HttpClient())
            {
                AddStandardHeaders(httpClient.DefaultRequestHeaders);
                // The '?' is added only when parameters are given: endpoint "items" with "page=2"
                // becomes BaseURL + "items?page=2", and with no parameters just BaseURL + "items".
                var p = string.IsNullOrEmpty(parameters) ? "" : "?" + parameters;
                var httpResponse = await httpClient.GetAsync(BaseURL + endpoint + p);

                return await ParseHttpResponseAsync<T>(httpResponse);
            }
        }

        public async Task<IEnumerable<T>?> GetListAsync<T>(string endpoint, string parameters = "") where T : class
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    AddStandardHeaders(httpClient.DefaultRequestHeaders);

                    // Unlike GetAsync, the '?' is appended even when parameters is empty.
                    var httpResponse = await httpClient.GetAsync(BaseURL + endpoint + "?" + parameters);

                    return await ParseHttpResponseForListAsync<T>(httpResponse);
                }
            }
            catch (HttpResponseException ex)
            {
                // Only HttpResponseException, from a non-2xx reply or from HandleNoContent,
                // becomes null; transport and JSON errors still propagate.
                var errorMessage = ex.Message;
                return null;
            }
        }

        public async Task<T?> PostAsync<T>(string endpoint, object? body) where T : class
        {
            using (var httpClient = new HttpClient())
            {
                AddStandardHeaders(httpClient.DefaultRequestHeaders);
                HttpResponseMessage? httpResponse;

                if (body != null)
                {
                    // The body is serialized by Newtonsoft.Json with default settings and sent as
                    // UTF-8 JSON.
                    var data = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                    // Trailing slashes are trimmed and exactly one is inserted, so a BaseURL
                    // ending in "v1" or "v1/" plus "orders" both give "v1/orders".
                    var url = BaseURL.TrimEnd('/') + "/" + endpoint;
                    httpResponse = await httpClient.PostAsync(url, data);
                }
                else
                {
                    // Without a body the two strings are joined as they are and an empty POST is
                    // sent.
                    httpResponse = await httpClient.PostAsync(BaseURL + endpoint, null);
                }

                return await ParseHttpResponseAsync<T>(httpResponse);
            }
        }

        /// <summary>
        /// Convenience overload for a POST with no body.
        /// </summary>
        public async Task<T?> PostAsync<T>(string endpoint) where T : class
        {
            return await PostAsync<T>(endpoint, null);
        }

        /// <summary>
        /// Returns on a 2xx reply that carries content. Any other status throws, using the body as
        /// the message. It also throws when the content is null.
        /// </summary>
        public async Task DeleteAsync<T>(string endpoint) where T : class
        {
            using (var httpClient = new HttpClient())
            {
                AddStandardHeaders(httpClient.DefaultRequestHeaders);
                var httpResponse = await httpClient.DeleteAsync(BaseURL + endpoint);

                if (httpResponse.Content != null)
                {
                    var content = await httpResponse.Content.ReadAsStringAsync();
                    if (!httpResponse.IsSuccessStatusCode)
                        throw new HttpResponseException(content)
                        {
                            ResponseCode = (int)httpResponse.StatusCode
                        };
                    return;
                }

                throw new Exception("Object Not Posted");
            }
        }
        #endregion | I Api Service | <=

        /// <summary>
        /// Each request gets a new HttpClient, so these headers are set once per request.
        /// User-Agent becomes "input.tordevik/" plus the executing assembly's version, Accept is
        /// JSON only, and Api-Version is 2.0.
        /// </summary>
        void AddStandardHeaders(System.Net.Http.Headers.HttpRequestHeaders headers)
        {
            headers.UserAgent.Clear();
            var product = new System.Net.Http.Headers.ProductInfoHeaderValue(new System.Net.Http.Headers.ProductHeaderValue("input.tordevik",
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()));
            headers.UserAgent.Add(product);
            headers.Accept.Clear();
            headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            headers.Add("Api-Version", "2.0");
        }

        #region | Private Methods | =>

        /// <summary>
        /// Shared by GetAsync and both PostAsync overloads. A 2xx body is deserialized into T,
        /// which is null if the body is the JSON literal null. Any other status with a body throws,
        /// with that body as the message.
        /// </summary>
        private async Task<T?> ParseHttpResponseAsync<T>(HttpResponseMessage httpResponse) where T : class
        {
            if (httpResponse.Content != null)
            {
                var content = await httpResponse.Content.ReadAsStringAsync();

                if (httpResponse.StatusCode >= System.Net.HttpStatusCode.OK && httpResponse.StatusCode < System.Net.HttpStatusCode.MultipleChoices)
                {
                    return JsonConvert.DeserializeObject<T>(content);
                }

                throw new HttpResponseException(content)
                {
                    ResponseCode = (int)httpResponse.StatusCode
                };
            }

            HandleNoContent((int)httpResponse.StatusCode);

            return null;
        }

        /// <summary>
        /// Same rules as ParseHttpResponseAsync, but the body is read as a JSON array of T.
        /// </summary>
        private async Task<IEnumerable<T>?> ParseHttpResponseForListAsync<T>(HttpResponseMessage httpResponse) where T : class
        {
            if (httpResponse.Content != null)
            {
                var content = await httpResponse.Content.ReadAsStringAsync();

                if (httpResponse.StatusCode >= System.Net.HttpStatusCode.OK && httpResponse.StatusCode < System.Net.HttpStatusCode.MultipleChoices)
                {
                    return JsonConvert.DeserializeObject<IEnumerable<T>>(content);
                }

                throw new HttpResponseException(content)
                {
                    ResponseCode = (int)httpResponse.StatusCode
                };
            }

            HandleNoContent((int)httpResponse.StatusCode);

            return null;
        }
        /// <summary>
        /// Builds the exception for a reply without content and always throws. For example, 404
        /// gives the generic client-error message, 400 its own message and 502 the gateway message.
        /// A 302 falls through to the unknown-code message "[302]". ResponseCode always carries the
        /// status.
        /// </summary>
        private void HandleNoContent(int statusCode)
        {
            // documented return codes from https://developers.Procore.com/documentation/http-status-codes

            if (statusCode >= 200 && statusCode < 300)
            {
                throw new HttpResponseException("The call was successful, but the return contents was empty, which is unexpected.")
                {
                    ResponseCode = statusCode
                };
            }

            if (statusCode >= 400 && statusCode < 500)
            {
                var message = "A generic client request error occurred, without any additional information.";
                if (statusCode == 400)
                    message = "The request was invalid or could not be understood by PRIVEMEX API. Refomat the request and try again.";

                throw new HttpResponseException(message)
                {
                    ResponseCode = statusCode
                };

            }

            if (statusCode >= 500 && statusCode < 600)
            {
                var message = "A generic server error occurred, without any additional information.";
                switch (statusCode)
                {
                    case 500:
                        message = "A Procore Server error occurred.";
                        break;
                    case 502:
                        message = "A Gateway error occurred. Either the Procore load balancer or web server had trouble. Try the request again.";
                        break;
                    case 503:
                        message = "The Procore service was unavailable at the time of the request. Try the request again.";
                        break;
                }
                throw new HttpResponseException(message)
                {
                    ResponseCode = statusCode
                };
            }

            throw new HttpResponseException($"An unknown HTTP Response Code [{statusCode}] was returned with no additional information.")
            {
                ResponseCode = statusCode
            };
        }

        /// <summary>
        /// Serializes with null properties omitted and DateTime values converted to UTC and written
        /// with the given format string, as UTF-8 JSON content.
        /// </summary>
        private HttpContent classToContent(object obj)
        {
            return new StringContent(
                JsonConvert.SerializeObject(obj, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                    DateFormatString = "yyyy-MM-ddThh:mm:ssZ"
                }), System.Text.Encoding.UTF8, "application/json");
        }
        #endregion | Private Methods | <=
    }
}
