/*
 * Wraps a REST API behind IVirtuousApiService. Public methods check their arguments, build an
 * endpoint path relative to BaseURL, and hand the call to the private GetAsync, GetListAsync,
 * PostAsync or PutAsync helpers. Each helper creates its own HttpClient, applies the standard
 * headers through AddStandardHeaders, and turns the response into objects with
 * ParseHttpResponseAsync or ParseHttpResponseForListAsync. Error handling differs by helper: the
 * single-object GET turns 3xx and 4xx responses into null, POST wraps the result with rate-limit
 * data and an error message, and PUT lets failures propagate. Three custom-field lists are fetched
 * on first read and then cached for the life of the instance.
 */
using AutoMapper;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Libs.PrivemexApi;
using PRIVEMEX.Libs.Virtuous.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace PRIVEMEX.Libs.Virtuous
{
    /// <summary>
    /// The state it holds is the mapper, the static token, BaseURL and the three lazily filled
    /// caches; no connection is kept between calls.
    /// </summary>
    public class VirtuousApiService : IVirtuousApiService
    {
        /// <summary>
        /// Used only by UpdateIndividual and UpdateContact, which convert a response DTO into a
        /// request DTO before sending it with PUT.
        /// </summary>
        internal readonly IMapper _mapper;
        /// <summary>
        /// AddStandardHeaders sends this value as the Bearer credential on every request; because
        /// it is static, all instances share it.
        /// </summary>
        private static readonly string authToken = "YOUR_VIRTUOUS_API_TOKEN";
        public string BaseURL { get; private set; }

        /// <summary>
        /// BaseURL is stored exactly as given. GetAsync, GetListAsync and the body-less POST and
        /// PUT paths append the endpoint directly, so they need BaseURL to end in '/'. The paths
        /// that send a body trim trailing slashes and add one back. For example, 'base/' plus
        /// 'Contact/1' gives 'base/Contact/1' either way, but 'base' alone only works on the body
        /// paths.
        /// </summary>
        public VirtuousApiService(string baseURL, IMapper mapper)
        {
            this._mapper = mapper;
            this.BaseURL = baseURL;
        }

        #region Custom Field Accessors
        private List<VirtuousCustomFieldForObjects> individualCustomFields;
        /// <summary>
        /// The first read blocks on GetIndividualCustomFields through Task.Run and GetResult, then
        /// caches the list. Later reads return the cached list and never fetch again. Running the
        /// fetch on a pool thread keeps its continuations off any synchronization context that the
        /// blocked caller holds.
        /// </summary>
        public List<VirtuousCustomFieldForObjects> IndividualCustomFields 
        {
            get
            {
                if (individualCustomFields == null)
                {            
                var task = Task.Run(async () => { return await GetIndividualCustomFields(); });
                    individualCustomFields = task.GetAwaiter().GetResult().ToList();
                }
                return individualCustomFields;
            }
        }
        private List<VirtuousCustomCollectionForIndividual> individualCustomCollections;
        /// <summary>
        /// Uses the same lazy, cache-once pattern as IndividualCustomFields, filled by
        /// GetIndividualCustomCollections.
        /// </summary>
        public List<VirtuousCustomCollectionForIndividual> IndividualCustomCollections
        {
            get
            {
                if (individualCustomCollections == null)
                {
                    var task = Task.Run(async () => { return await GetIndividualCustomCollections(); });
                    individualCustomCollections = task.GetAwaiter().GetResult().ToList();
                }
                return individualCustomCollections;
            }
        }
        private List<VirtuousCustomFieldForObjects> contactCustomFields;
        /// <summary>
        /// Uses the same pattern, filled by GetContactCustomFields; a fetched empty list stays
        /// cached, because only null triggers a fetch.
        /// </summary>
        public List<VirtuousCustomFieldForObjects> ContactCustomFields
        {
            get
            {
                if (contactCustomFields == null)
                {
                    var task = Task.Run(async () => { return await GetContactCustomFields(); });
                    contactCustomFields = task.GetAwaiter().GetResult().ToList();
                }
                return contactCustomFields;
            }
        }

        #endregion 

        #region Organization

        /// <summary>
        /// Even with empty parameters the helper adds '?', so the request goes to BaseURL +
        /// 'Organization?'.
        /// </summary>
        public async Task<IEnumerable<VirtuousOrganization>> GetOrganizations()
        {
            return await GetListAsync<VirtuousOrganization>("Organization", "");
        }

        #endregion

        #region With Individuals

        // ********** Individual ***********

        // Find Individual By ID
        public async Task<ResponseVirtuousIndividual> FindIndividualById(int individualID)
        {
            // An ID of 0 is rejected with ArgumentException, while FindContactByID returns null
            // for 0; negative IDs are passed on to the request.
            if (individualID == 0)
                throw new ArgumentException(nameof(individualID));

            // GetAsync returns null for a 404 or any other 3xx or 4xx status, so callers must
            // handle null for a missing individual. A 5xx status or unreadable JSON throws
            // instead.
            return await GetAsync<ResponseVirtuousIndividual>($"ContactIndividual/{individualID}", "");
        }

        public async Task<ResponseVirtuousIndividual> FindIndividualByEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
                throw new ArgumentNullException();

            return await GetAsync<ResponseVirtuousIndividual>("ContactIndividual/Find", $"email={Uri.EscapeDataString(email)}");
        }


        public async Task<ResponseVirtuousIndividual> UpdateIndividual(ResponseVirtuousIndividual individual)
        {
            if (individual == null)
            {
                throw new ArgumentNullException();
            }

            var requestData = _mapper.Map<ResponseVirtuousIndividual, RequestVirtuousIndividual>(individual);        // Clean up the object so it dosn't include unwanted fields
            // The URL uses the ID from the original object, not from the mapped request. Failures
            // propagate to the caller: PutAsync logs and rethrows transport errors, and
            // ParseHttpResponseAsync throws HttpResponseException for 3xx and 4xx and a plain
            // Exception for 5xx.
            return await PutAsync<ResponseVirtuousIndividual>($"ContactIndividual/{individual.ID}", requestData);
        }


        public async Task<VirtuousCustomCollection> UpdateCollectionForIndividual(ResponseVirtuousIndividual individual, int customCollectionID, RequestVirtuousCreateCollectionForIndividual data)
        {
            if (individual == null)
            {
                throw new ArgumentNullException();
            }
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            // Posts data as JSON to 'ContactIndividual/{ID}/Collection/{customCollectionID}'.
            var response = await PostAsync<VirtuousCustomCollection>($"ContactIndividual/{individual.ID}/Collection/{customCollectionID}", data);
            // Only Data is returned, so a 3xx or 4xx status gives null, and the ErrorMessage and
            // rate-limit details are dropped.
            return response.Data;
        }

        /// <summary>
        /// This call fills IndividualCustomFields. It returns null instead of throwing when
        /// GetListAsync catches an HttpResponseException.
        /// </summary>
        public async Task<IEnumerable<VirtuousCustomFieldForObjects>> GetIndividualCustomFields()
        {
            return await GetListAsync<VirtuousCustomFieldForObjects>("ContactIndividual/CustomFields", "");
        }

        public async Task<IEnumerable<VirtuousCustomCollectionForIndividual>> GetIndividualCustomCollections()
        {
            return await GetListAsync<VirtuousCustomCollectionForIndividual>("ContactIndividual/CustomCollections", "");
        }

        /// <summary>
        /// skip and take go in the query string, while the criteria go in the JSON body. For
        /// example, the third page of 10 is skip=20, take=10.
        /// </summary>
        public async Task<ResponseVirtuousGetIndividualQuery> GetIndividuals(RequestVirtuousGetInvidualQuery requestCriteria, int skip = 0, int take = 10)
        {
            var response = await PostAsync<ResponseVirtuousGetIndividualQuery>($"ContactIndividual/Query?skip={skip}&take={take}", requestCriteria);
            // Only Data is returned, so an error status gives null and its message is lost.
            return response.Data;
        }

        public async Task<ResponseVirtuousQueryOptions> GetIndividualQueryOptions()
        {
            return await GetAsync<ResponseVirtuousQueryOptions>($"ContactIndividual/QueryOptions", "");
        }

        // ***************  Email Lists  ********************
        public async Task<ResponseVirtuousEmailLists?> GetEmailLists()
        {
            // An empty string is not null, so PostAsync takes the body path and sends it
            // serialized as the JSON string "".
            var rtn = await PostAsync<ResponseVirtuousEmailLists>($"EmailList/Search", "");
            return rtn.Data;
        }

        #endregion

        #region With Contacts
        // ***************  Contact  ********************

        // Find Contact By ID
        public async Task<ResponseVirtuousContact?> FindContactByID(int contactID)
        {
            // An ID of 0 returns null without any request, the same result GetAsync gives for a
            // contact that is not found.
            if (contactID == 0)
            {
                return null;
            }

            return await GetAsync<ResponseVirtuousContact>($"Contact/{contactID}", "");
        }

        public async Task<ResponseVirtuousContact?> FindContactByEmail(string email)
        {
            // A null or empty email returns null instead of throwing, unlike
            // FindIndividualByEmail.
            if (string.IsNullOrEmpty(email))
            {
                return null;
            }

            return await GetAsync<ResponseVirtuousContact>($"Contact/Find", $"email={Uri.EscapeDataString(email)}");

        }



        public async Task<ResponseVirtuousContact> UpdateContact(ResponseVirtuousContact contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException();
            }

            var requestData = _mapper.Map<ResponseVirtuousContact, RequestVirtuousContact>(contact);        // Clean up the object so it dosn't include unwanted fields
            // The ID comes from the response object, and errors propagate as they do in
            // UpdateIndividual.
            return await PutAsync<ResponseVirtuousContact>($"Contact/{contact.ID}", requestData);
        }

        /// <summary>
        /// This call fills ContactCustomFields, returning null when the request gets a non-2xx
        /// status.
        /// </summary>
        public async Task<IEnumerable<VirtuousCustomFieldForObjects>> GetContactCustomFields()
        {
            return await GetListAsync<VirtuousCustomFieldForObjects>("Contact/CustomFields", "");
        }


        #endregion

        #region Full Contact Query

        /// <summary>
        /// The whole VirtuousResponse is returned, so callers see RateLimitInfo and ErrorMessage
        /// along with Data.
        /// </summary>
        public async Task<VirtuousResponse<ResponseVirtuousGetFullContactQuery>> GetContacts(RequestVirtuousGetContactQuery requestCriteria, int skip = 0, int take = 10)
        {
            var response = await PostAsync<ResponseVirtuousGetFullContactQuery>($"Contact/Query/FullContact?skip={skip}&take={take}", requestCriteria);
            return response;
        }

        #endregion

        #region Create Contact and Addresses

        /// <summary>
        /// T is string, so a 2xx body is read as a JSON string value. PostAsync serializes with
        /// default settings, so null properties of newContact are included in the posted JSON.
        /// </summary>
        public async Task<VirtuousResponse<string>> CreateContact(RequestVirtuousCreateContact newContact)
        {
            if (newContact == null)
            {
                throw new ArgumentNullException();
            }

            // Because the body is not null, this lowercase path is joined to a trimmed BaseURL
            // with a single '/'.
            return await PostAsync<string>("contact/transaction", newContact);
        }

        /// <summary>
        /// Returns null instead of throwing when the response has a non-2xx status.
        /// </summary>
        public async Task<IEnumerable<VirtuousAddress>> GetContactAddresses(int contactID)
        {
            return await GetListAsync<VirtuousAddress>($"ContactAddress/ByContact/{contactID}", "");
        }

        /// <summary>
        /// Failure shows up only as an exception. A non-2xx status makes EnsureSuccessStatusCode
        /// throw HttpRequestException, which PutAsync logs and rethrows; nothing is returned on
        /// success.
        /// </summary>
        public async Task UpdateContactAddress(int contactAddressID, RequestVirtuousContactAddress address)
        {
            if (address == null)
            {
                throw new ArgumentNullException();
            }

            await PutAsync($"ContactAddress/{contactAddressID}", address);
        }

        /// <summary>
        /// Returns the wrapper, so a 3xx or 4xx status appears as ErrorMessage with null Data
        /// instead of an exception.
        /// </summary>
        public async Task<VirtuousResponse<ResponseVirtuousCreateContactAddress>> CreateContactAddress(RequestVirtuousCreateContactAddress address)
        {
            if (address == null)
            {
                throw new ArgumentNullException();
            }

            return await PostAsync<ResponseVirtuousCreateContactAddress>("contactaddress", address);
        }

        #endregion

        #region Standard API Get/Port/Put/Delete Async
        /// <summary>
        /// Returns null for any 3xx or 4xx status, while a 5xx status or a deserialization error
        /// throws. For example, a 404 on Contact/5 gives null, a 401 is logged and gives null, and
        /// a 503 throws an Exception carrying the response body.
        /// </summary>
        private async Task<T> GetAsync<T>(string endpoint, string parameters = "") where T : class
        {
            using (HttpClient httpClient = new HttpClient())
            {

                AddStandardHeaders(httpClient.DefaultRequestHeaders);
                // The query is always appended after '?', even when it is empty.
                var httpResponse = await httpClient.GetAsync(BaseURL + endpoint + "?" + parameters);
                T rtn = null;
                try
                {
                    rtn = await ParseHttpResponseAsync<T>(httpResponse);
                }
                catch (HttpResponseException ex)
                {
                    // A 404 means "not found" and returns null without being logged.
                    if (ex.ResponseCode == 404)
                    {
                        return null;
                    }
                    Log.SimpleError(ex);
                    return null;
                }
                catch (Exception ex)
                {
                    var msg = ex.Message;
                    throw;
                }
                return rtn;
            }
        }

        private async Task<string?> GetAsync(string endpoint, string parameters = "")
        {
            using (HttpClient httpClient = new HttpClient())
            {
                AddStandardHeaders(httpClient.DefaultRequestHeaders);
                var httpResponse = await httpClient.GetAsync(BaseURL + endpoint + "?" + parameters);
                return await httpResponse.Content.ReadAsStringAsync();
            }
        }

        /// <summary>
        /// ParseHttpResponseForListAsync raises HttpResponseException for every non-2xx status, and
        /// any such exception becomes null here. Other exceptions, such as transport failures or
        /// unreadable JSON, propagate to the caller.
        /// </summary>
        private async Task<IEnumerable<T>> GetListAsync<T>(string endpoint, string parameters = "") where T : class
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    AddStandardHeaders(httpClient.DefaultRequestHeaders);
                    var httpResponse = await httpClient.GetAsync(BaseURL + endpoint + "?" + parameters);
                    return await ParseHttpResponseForListAsync<T>(httpResponse);
                }
            }
            catch (HttpResponseException ex)
            {
                var x = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// Returns a VirtuousResponse with Data set on success and ErrorMessage set on 3xx or 4xx.
        /// 5xx statuses, unreadable JSON and transport errors still throw.
        /// </summary>
        private async Task<VirtuousResponse<T>> PostAsync<T>(string endpoint, object? body) where T : class
        {
            using (HttpClient httpClient = new HttpClient())
            {
                // Five minutes replaces HttpClient's default timeout of 100 seconds for every POST
                // made through this helper.
                httpClient.Timeout = TimeSpan.FromMinutes(5);
                VirtuousResponse<T> rtn = new VirtuousResponse<T>();

                AddStandardHeaders(httpClient.DefaultRequestHeaders);
                HttpResponseMessage httpResponse;
                if (body != null)
                {
                    var httpContent = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                    // Trimming and then adding '/' leaves exactly one separator, whether or not
                    // BaseURL ends with '/'.
                    var requestUri = BaseURL.TrimEnd('/') + "/" + endpoint;
                    httpResponse = await httpClient.PostAsync(requestUri, httpContent);
                }
                else
                {
                    // With no body, BaseURL and the endpoint are joined as they are.
                    httpResponse = await httpClient.PostAsync(BaseURL + endpoint, null);
                }
                // Handle Rate Limiting
                rtn.RateLimitInfo.Limit = GetHeader("X-RateLimit-Limit", httpResponse).SafeToInt(0);
                // The rate-limit headers are read before parsing, so they are kept alongside
                // ErrorMessage on 3xx and 4xx responses. A missing header reaches SafeToInt as
                // GetHeader's empty string, with 0 passed as the argument.
                rtn.RateLimitInfo.Remaining = GetHeader("X-RateLimit-Remaining", httpResponse).SafeToInt(0);
                // The reset header is read as Unix seconds, and a missing or non-numeric value
                // leaves ResetDateTime unset. For example, 60 becomes one minute after the epoch,
                // a UTC value whose DateTime kind is Unspecified.
                if (long.TryParse(GetHeader("X-RateLimit-Reset", httpResponse), out long unixDate))
                {
                    rtn.RateLimitInfo.ResetDateTime = DateTimeOffset.FromUnixTimeSeconds(unixDate).DateTime;
                }



                try
                {
                    var response = await ParseHttpResponseAsync<T>(httpResponse);
                    rtn.Data = response;
                }
                catch (HttpResponseException ex)
                {
                    // For example, a 404 gives '404 : ' followed by StandardMessage(404); the
                    // response body text is not kept.
                    rtn.ErrorMessage = $"{ex.ResponseCode} : {HttpResponseException.StandardMessage(ex.ResponseCode)}";
                }
                return rtn;
            }
        }

        /// <summary>
        /// Returns the first value of a response header, or an empty string when the header is
        /// absent; content headers are not searched.
        /// </summary>
        private static string GetHeader(string key, HttpResponseMessage httpResponse)
        {
            var headers = httpResponse.Headers;
            string rtn = string.Empty;
            if (headers.TryGetValues(key, out IEnumerable<string> values))
            {
                rtn = values.FirstOrDefault();
            }
            return rtn;
        }



        /// <summary>
        /// The response body is never read; success is judged only by the status code.
        /// </summary>
        private async Task PutAsync(string endpoint, object? body)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                AddStandardHeaders(httpClient.DefaultRequestHeaders);

                try
                {
                    if (body != null)
                    {
                        var httpContent = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                        var requestUri = BaseURL.TrimEnd('/') + "/" + endpoint;
                        // A non-2xx status throws, as do transport exceptions.
                        (await httpClient.PutAsync(requestUri, httpContent)).EnsureSuccessStatusCode();
                    }
                    else
                        (await httpClient.PutAsync(BaseURL + endpoint, null)).EnsureSuccessStatusCode();
                    return;
                }
                catch (Exception ex)
                {
                    Log.SimpleError(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// The try block covers only sending. Transport errors are logged and rethrown there, while
        /// status errors come afterwards from ParseHttpResponseAsync without being logged in this
        /// method.
        /// </summary>
        private async Task<T> PutAsync<T>(string endpoint, object? body) where T : class
        {
            using (HttpClient httpClient = new HttpClient())
            {
                AddStandardHeaders(httpClient.DefaultRequestHeaders);

                HttpResponseMessage httpResponse;

                try
                {
                    if (body != null)
                    {
                        var httpContent = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                        var requestUri = BaseURL.TrimEnd('/') + "/" + endpoint;
                        httpResponse = await httpClient.PutAsync(requestUri, httpContent);
                    }
                    else
                    {
                        httpResponse = await httpClient.PutAsync(BaseURL + endpoint, null);
                    }
                }
                catch (Exception ex)
                {
                    Log.SimpleError(ex);
                    throw;
                }
                return await ParseHttpResponseAsync<T>(httpResponse);
            }
        }

        private async Task DeleteAsync<T>(string endpoint) where T : class
        {
            using (HttpClient httpClient = new HttpClient())
            {
                AddStandardHeaders(httpClient.DefaultRequestHeaders);

                var httpResponse = await httpClient.DeleteAsync(BaseURL + endpoint);
                if (httpResponse.Content == null)
                    throw new Exception("Object Not Posted");

                var content = await httpResponse.Content.ReadAsStringAsync();
                return;
            }
        }

        /// <summary>
        /// Each header is cleared first, so a client ends up with exactly one User-Agent and one
        /// Accept value even if headers are applied again. The User-Agent version is the executing
        /// assembly's four-part version, for example name/1.2.0.0.
        /// </summary>
        private void AddStandardHeaders(HttpRequestHeaders headers)
        {
            headers.UserAgent.Clear();
            var productHeaderValue = new ProductInfoHeaderValue(new ProductHeaderValue("input.tordevik", Assembly.GetExecutingAssembly().GetName().Version.ToString()));
            headers.UserAgent.Add(productHeaderValue);

            headers.Accept.Clear();
            headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            headers.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
        }

        /// <summary>
        /// Handles the response by status range. 200–299 deserializes the body into T; 300–499
        /// throws HttpResponseException carrying the body and the code; anything else, including
        /// 1xx and 5xx, throws a plain Exception with the body as its message. These exception
        /// types decide what GetAsync and PostAsync catch.
        /// </summary>
        private async Task<T> ParseHttpResponseAsync<T>(HttpResponseMessage httpResponse) where T : class
        {
            if (httpResponse.Content != null)
            {
                var content = await httpResponse.Content.ReadAsStringAsync();
                if ((int)httpResponse.StatusCode >= 200 && (int)httpResponse.StatusCode < 300)
                {
                    T rtn;
                    try
                    {
                        // A body containing JSON null gives null here instead of an exception.
                        rtn = JsonConvert.DeserializeObject<T>(content);
                        return rtn;
                    }
                    catch (Exception ex)
                    {
                        Log.SimpleError(ex);
                        throw;
                    }
                }
                else if ((int)httpResponse.StatusCode >= 300 && (int)httpResponse.StatusCode < 500)
                {
                    throw new HttpResponseException(content) { ResponseCode = (int)httpResponse.StatusCode };
                }
                else
                {
                    throw new Exception(content);
                }
            }
            else
            {
                HandleNoContent((int)httpResponse.StatusCode);
                return null;
            }
        }

        /// <summary>
        /// Unlike ParseHttpResponseAsync, every non-2xx status, 5xx included, becomes
        /// HttpResponseException, so GetListAsync turns server errors into null as well. A 2xx body
        /// must be a JSON array.
        /// </summary>
        private async Task<IEnumerable<T>> ParseHttpResponseForListAsync<T>(HttpResponseMessage httpResponse) where T : class
        {
            if (httpResponse.Content != null)
            {
                var content = await httpResponse.Content.ReadAsStringAsync();
                if ((int)httpResponse.StatusCode >= 200 && (int)httpResponse.StatusCode < 300)
                {
                    var rtn = JsonConvert.DeserializeObject<IEnumerable<T>>(content);
                    return rtn;
                }
                else
                {
                    throw new HttpResponseException(content) { ResponseCode = (int)httpResponse.StatusCode };
                }
            }
            else
            {
                HandleNoContent((int)httpResponse.StatusCode);
                return null;
            }
        }

        /// <summary>
        /// Throws for every status code and picks the message by range. 2xx reports an unexpected
        /// empty body, 4xx a client error with special text for 400, and 5xx a server error with
        /// special text for 500, 502 and 503. Any other code, such as 304, gets the unknown-code
        /// message. Each exception carries ResponseCode; for example, a 502 gives code 502 and the
        /// retry message.
        /// </summary>
        private void HandleNoContent(int statusCode)
        {
            if (statusCode >= 200 && statusCode < 300)
            {
                throw new HttpResponseException("The call was successful, but the return contents was empty, which is unexpected.") { ResponseCode = statusCode };
            }

            if (statusCode >= 400 && statusCode < 500)
            {
                // client request error
                var content = "A generic client request error occurred, without any additional information.";
                if (statusCode == 400)
                {
                    content = "The request was invalid or could not be understood. Refomat the request and try again.";
                }
                throw new HttpResponseException(content) { ResponseCode = statusCode };
            }

            if (statusCode >= 500 && statusCode < 600)
            {
                // server side error
                var content = "A generic server error occurred, without any additional information.";
                if (statusCode == 500)
                {
                    content = "A Server error occurred.";
                }
                else if (statusCode == 502)
                {
                    content = "A Gateway error occurred. Try the request again.";
                }
                else if (statusCode == 503)
                {
                    content = "The service was unavailable at the time of the request. Try the request again.";
                }
                throw new HttpResponseException(content) { ResponseCode = statusCode };
            }
            throw new HttpResponseException($"An unknown HTTP Response Code [{statusCode}] was returned with no additional information.") { ResponseCode = statusCode };
        }

        private HttpContent classToContent(object obj)
        {
            var stringPayload = JsonConvert.SerializeObject(obj,
                                                            new JsonSerializerSettings()
                                                            {
                                                                NullValueHandling = NullValueHandling.Ignore,
                                                                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                                                                DateFormatString = "yyyy-MM-ddThh:mm:ssZ"
                                                            }
                                                   );
            var rtn = new StringContent(stringPayload, Encoding.UTF8, "application/json");
            return rtn;
        }
        #endregion
    }
}
