/*
 * JSON client for an HTTP endpoint rooted at BaseUrl, with the same request and response rules as
 * ApiService but without an Api-Version header or a list call. Every call creates its own
 * HttpClient. 2xx bodies are deserialized with Newtonsoft.Json, other statuses with a body throw
 * HttpResponseException, and a null Content goes to HandleNoContent, which always throws.
 * PostAsync also logs a failure while sending before rethrowing it.
 */
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.PrivemexApi
{
    public class AzureFunctionService : IAzureFunctionService
    {
        /// <summary>
        /// Settable after construction. A null value joins as an empty string in GetAsync and the
        /// bodiless POST, so the endpoint is then used alone.
        /// </summary>
        public string? BaseUrl { get; set; }

        public AzureFunctionService(string baseUrl)
        {
            BaseUrl = baseUrl;
        }

        #region | I Azure Function Service | =>
        public async Task<T?> GetAsync<T>(string endpoint, string parameters = "") where T : class
        {
            using var httpClient = new HttpClient();
            
                AddStandardHeaders(httpClient.DefaultRequestHeaders);
                // The query string is added only when parameters is non-empty, e.g. "run" with
                // "id=7" gives BaseUrl + "run?id=7".
                var p = string.IsNullOrEmpty(parameters) ? "" : "?" + parameters;
                var httpResponse = await httpClient.GetAsync(BaseUrl + endpoint + p);

                return await ParseHttpResponseAsync<T>(httpResponse);
        }

        public async Task<T?> PostAsync<T>(string endpoint, object? body) where T : class
        {
            using var httpClient = new HttpClient();
            HttpResponseMessage? httpResponse;

            // Only header setup and sending are inside the try; errors from parsing the reply are
            // thrown without being logged here.
            try
            {
                AddStandardHeaders(httpClient.DefaultRequestHeaders);

                if (body != null)
                {
                    var data = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                    // Trailing slashes on BaseUrl are trimmed, one slash is inserted, and
                    // surrounding whitespace is trimmed from the whole URL. A null BaseUrl throws
                    // here and is logged like any send failure.
                    var url = (BaseUrl!.TrimEnd('/') + "/" + endpoint).Trim();
                    httpResponse = await httpClient.PostAsync(url, data);
                }
                else
                {
                    // Without a body, BaseUrl and endpoint are joined with no slash handling.
                    httpResponse = await httpClient.PostAsync(BaseUrl + endpoint, null);
                }
            }
            catch (Exception ex)
            {
                Log.SimpleError(ex, 0, 0);
                // The bare rethrow keeps the original exception and stack trace for the caller
                // after logging.
                throw;
            }

                return await ParseHttpResponseAsync<T>(httpResponse);
        }

        public async Task<T?> PostAsync<T>(string endpoint) where T : class
        {
            return await PostAsync<T>(endpoint, null);
        }
        #endregion | I Azure Function Service | <=

        /// <summary>
        /// User-Agent becomes "input.tordevik/" plus the executing assembly's version, and Accept
        /// is JSON only.
        /// </summary>
        private void AddStandardHeaders(HttpRequestHeaders headers)
        {
            headers.UserAgent.Clear();
            var product = new ProductInfoHeaderValue(new ProductHeaderValue("input.tordevik",
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()));
            headers.UserAgent.Add(product);
            headers.Accept.Clear();
            headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        #region | Private Methods | =>

        /// <summary>
        /// Returns the deserialized 2xx body, which is null for a JSON null. Any other status with
        /// a body throws, with the body as the message and the status as ResponseCode.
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
        /// Always throws, picking a message by status range. 2xx means unexpectedly empty, 4xx is
        /// generic except 400, and 5xx is generic except 500, 502 and 503. Anything else, such as
        /// 304, gets the unknown-code message.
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
        /// The serializer settings drop null properties and write DateTime values in UTC with the
        /// given format string.
        /// </summary>
        private HttpContent classToContent(object obj)
        {
            return new StringContent(
                JsonConvert.SerializeObject(obj, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                    DateFormatString = "yyyy-MM-ddThh:mm:ssZ"
                }), Encoding.UTF8, "application/json");
        }
        #endregion | Private Methods | <=
    }
}
