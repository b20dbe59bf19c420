/*
 * Calls a remote REST API for users, groups, courses and enrollments over HTTP and maps its JSON
 * replies onto the model classes. Each public method builds an endpoint path and query string,
 * then hands them to one of the private GetAsync, GetListAsync, PostAsync or DeleteAsync helpers.
 * Each helper that sends a request creates and disposes its own HttpClient and sets the same
 * headers through AddStandardHeaders. Replies pass through ParseHttpResponseAsync,
 * ParseHttpResponseForListAsync or ThrowOnErrorStatusAsync, which throw HttpResponseException on a
 * non-2xx status, while HandleNoContent picks the message when no content is present. The API key
 * and base URL are static and shared by every instance.
 */
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Web;

using AutoMapper;

using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Libs.PrivemexApi;
using PRIVEMEX.Libs.Trakstar.Models;

using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar
{
    public class TrakstarApiService : ITrakstarApiService
    {
        // Static variables; Shared by all instances of the TrakstarApiService.
        private static readonly string apiKey = "YOUR_TRAKSTAR_API_KEY";
        /// <summary>
        /// Read once when the type initializes, so a later change to TRAKSTAR_BASE_URL has no
        /// effect. Paths are appended directly, so the value should end with '/', as the fallback
        /// does.
        /// </summary>
        private static readonly string baseUrl = Environment.GetEnvironmentVariable("TRAKSTAR_BASE_URL") ?? "https://api.mindflash.com/api/v3/";

        /// <summary>
        /// Injected mapper; it is internal, so other types in the assembly can reach it.
        /// </summary>
        internal readonly IMapper _mapper;

        public TrakstarApiService(IMapper mapper)
        {
            _mapper = mapper;
        }

        #region Authentication Calls

        /// <summary>
        /// Proxy to authenticate a Trakstar user against our user database.
        /// </summary>
        public async Task<ResponseAuthorizeUserModel> AuthorizeUser(string email)
        {
            // The email is URL-encoded because it becomes a query value; a '+' in the address, for
            // example, is sent as %2B rather than being read as a space. A non-2xx reply throws
            // here, unlike the list calls.
            var authModel = await GetAsync<ResponseAuthorizeUserModel>("auth", $"email={HttpUtility.UrlEncode(email)}");

            return authModel;
        }

        #endregion

        #region User Calls

        /// <summary>
        /// Get all users.
        /// </summary>
        public async Task<IEnumerable<TrakstarUserModel>> GetAllUsers()
        {
            // Returns null, not an empty list, when the server answers with an error status,
            // because GetListAsync catches HttpResponseException.
            IEnumerable<TrakstarUserModel> usersModel = await GetListAsync<TrakstarUserModel>("user", "");

            return usersModel;
        }

        /// <summary>
        /// Get user account details.
        /// </summary>
        public async Task<TrakstarUserModel?> GetUser(string userId)
        {
            string endpoint = $"user/{userId}";

            // An error status such as 404 throws HttpResponseException rather than returning null,
            // because GetAsync does not catch it.
            TrakstarUserModel userModel = await GetAsync<TrakstarUserModel>(endpoint, "");

            return userModel;
        }

        /// <summary>
        /// Get all users who match the criteria.
        /// </summary>
        public async Task<IEnumerable<TrakstarUserModel>> GetUsers(string status = "", string type = "", DateTime? createdAfter = null, DateTime? modifiedAfter = null)
        {
            string endpoint = $"user";
            string parameters = "";

            // Add filter parameters, if needed.
            if (!status.IsNullOrEmpty()) parameters += "&_status=" + status;
            if (!type.IsNullOrEmpty()) parameters += "&_type=" + type;
            // Dates are formatted as yyyy-MM-dd, so any time of day is dropped.
            if (createdAfter != null) parameters += $"&_createdAfter={createdAfter:yyyy-MM-dd}";
            if (modifiedAfter != null) parameters += $"&_modifiedAfter={modifiedAfter:yyyy-MM-dd}";

            // Remove leading and trailing ampersands.
            parameters = parameters.Trim('&');

            // With only status "active" and type "trainer" set, the string builds as
            // "&_status=active&_type=trainer" and the trim leaves "_status=active&_type=trainer".
            // With no filters it stays empty and the URL ends in a bare '?'. Values are appended
            // without URL encoding.
            IEnumerable<TrakstarUserModel> usersModel = await GetListAsync<TrakstarUserModel>(endpoint, parameters);

            return usersModel;
        }

        /// <summary>
        /// Create a new user account.
        /// </summary>
        public async Task AddUser(TrakstarUserNewRequestModel request)
        {
            // Entire user model is returned on a successful call; Not currently used and discarded.
            await PostAsync<TrakstarUserNewResponseModel>("user", request);
        }

        /// <summary>
        /// Archive a user.
        /// </summary>
        public async Task ArchiveUser(string userId)
        {
            // No body is sent: the path alone names the user, and the single-argument PostAsync
            // overload posts null content. The parsed reply is discarded, and an error status
            // throws.
            await PostAsync<TrakstarUserNewResponseModel>($"user/{userId}/archive");
        }

        /// <summary>
        /// Archive a batch of users.
        /// </summary>
        public async Task ArchiveUsers(List<string> userIds)
        {
            // Wrapped in a model so the body serializes as an object with a userIds key rather
            // than as a bare array.
            TrakstarArchiveUsersModel archiveUsersRequest = new TrakstarArchiveUsersModel()
            {
                UserIds = userIds
            };

            // An empty list is still posted, because nothing here checks the count.
            await PostAsync<TrakstarUserNewResponseModel>("user/archive", archiveUsersRequest);
        }

        #endregion

        #region Group Calls

        /// <summary>
        /// Get all groups.
        /// </summary>
        public async Task<IEnumerable<TrakstarGroupModel>?> GetAllGroups()
        {
            // Null on an error status, as with every GetListAsync caller.
            var groupsList = await GetListAsync<TrakstarGroupModel>("group", "");

            return groupsList;
        }

        /// <summary>
        /// Get details on users in a group.
        /// </summary>
        public async Task<IEnumerable<TrakstarUserModel>?> GetUsersInGroup(string groupId)
        {
            string endpoint = $"group/{groupId}";
            // The group endpoint's reply is read as an array of users. If a JSON object comes back
            // instead of an array, deserialization throws, and GetListAsync does not catch that.
            var trusModels = await GetListAsync<TrakstarUserModel>(endpoint, "");

            return trusModels;
        }

        /// <summary>
        /// Add a user to a group.
        /// </summary>
        public async Task AddUserToGroup(string groupId, string userId)
        {
            string endpoint = $"group/{groupId}/user/{userId}";

            // Posted without a body; the reply goes through ParseHttpResponseAsync<string> and is
            // dropped, and an error status throws.
            await PostAsync<string>(endpoint);
        }

        /// <summary>
        /// Remove a user from a group.
        /// </summary>
        public async Task RemoveUserFromGroup(string groupId, string userId)
        {
            // Same path as AddUserToGroup; only the HTTP verb differs.
            string endpoint = $"group/{groupId}/user/{userId}";

            // The response body is discarded. An error status or no content throws.
            await DeleteAsync<string>(endpoint);
        }

        #endregion

        #region Course Calls

        #region Courses

        /// <summary>
        /// Get all courses the user has access to view.
        /// </summary>
        public async Task<IEnumerable<TrakstarCourseModel>?> GetAllCourses()
        {
            // Null on an error status; each array element becomes one TrakstarCourseModel.
            var coursesModel = await GetListAsync<TrakstarCourseModel>("course", "");

            return coursesModel;
        }

        /// <summary>
        /// Get course details.
        /// </summary>
        public async Task<TrakstarCourseModel?> GetCourseInfo(string courseId)
        {
            // Throws on an error status, unlike GetAllCourses.
            TrakstarCourseModel courseModel = await GetAsync<TrakstarCourseModel>($"course/{courseId}", "");

            return courseModel;
        }

        /// <summary>
        /// Get learners who are enrolled in one or more courses.
        /// </summary>
        public async Task<IEnumerable<TrakstarUserModel>?> GetCourseInfoByUser(DateTime searchStart, DateTime? searchEnd, string status = "")
        {
            // Convert to unix time.
            var unixStart = new DateTimeOffset(searchStart).ToUnixTimeSeconds();

            string endpoint = "course/users";
            // new DateTimeOffset(DateTime) treats a Utc-kind value as UTC and any other kind as
            // local time, so the kind of searchStart decides the epoch seconds sent as start.
            string queryParams = $"start={unixStart}";

            // If no end time is set, or the timeframe is more than 14 days, limit it to 14 days.
            if (Math.Abs((DateTime.UtcNow - searchStart).TotalDays) > 15 && (searchEnd == null || searchEnd > searchStart.AddDays(14)))
            {
                // Example: a searchStart 20 days ago with no end gets end = start + 14 days, which
                // is six days before now. A searchStart 10 days ago fails the first test (10 is
                // not over 15), so searchEnd stays null and no end parameter is sent. Because of
                // Math.Abs, a start more than 15 days in the future also triggers the cap.
                searchEnd = searchStart.AddDays(14);
            }

            if (searchEnd != null)
            {
                // The same local-versus-UTC rule that applies to start applies to the end value.
                var unixEnd = new DateTimeOffset((DateTime)searchEnd).ToUnixTimeSeconds();

                queryParams += $"&end={unixEnd}";
            }

            // Status is appended without encoding, after the time range.
            if (!status.IsNullOrEmpty()) queryParams += "&status=" + status;

            var courseUserModel = await GetListAsync<TrakstarUserModel>(endpoint, queryParams);

            return courseUserModel;
        }

        #endregion

        #region Enrollments

        /// <summary>
        /// Get all users who are enrolled in a course.
        /// </summary>
        public async Task<IEnumerable<TrakstarUserModel>?> GetAllUsersForCourse(string courseId, string status = "")
        {
            string endpoint = $"course/{courseId}/user";
            string parameters = "";
            // Assigned rather than appended because it is the only filter, so no '&' is needed.
            if (!status.IsNullOrEmpty()) parameters = "status=" + status;

            IEnumerable<TrakstarUserModel> enrollments = await GetListAsync<TrakstarUserModel>(endpoint, parameters);

            return enrollments;
        }

        /// <summary>
        /// Get details on a user's enrollment in a course.
        /// </summary>
        public async Task<TrakstarCourseEnrollmentModel?> GetCourseEnrollmentInfoForUser(string courseId, string userId)
        {
            string endpoint = $"course/{courseId}/user/{userId}";
            // Throws on an error status; Modules holds per-module details when the reply includes
            // them.
            TrakstarCourseEnrollmentModel enrollment = await GetAsync<TrakstarCourseEnrollmentModel>(endpoint, "");

            return enrollment;
        }

        /// <summary>
        /// Invite a user to course.
        /// </summary>
        public async Task InviteUserToCourse(string courseId, string userId, bool isRequired = false)
        {
            string endpoint = $"course/{courseId}/user/{userId}/invite";

            // Only the required flag travels in the body; the course and the user are named in the
            // path.
            TrakstarInviteUserToCourseRequestModel request = new TrakstarInviteUserToCourseRequestModel()
            {
                IsRequired = isRequired
            };

            // The non-generic overload does not read the response body; an error status throws.
            await PostAsync(endpoint, request);
        }

        #endregion

        #endregion
        /// <summary>
        /// Sends a GET to baseUrl + endpoint + "?" + parameters and parses the body into T. The '?'
        /// is always added, so GetUser("42") requests the base followed by "user/42?". Error
        /// statuses, missing content and parse failures all propagate to the caller as exceptions.
        /// </summary>
        private async Task<T?> GetAsync<T>(string endpoint, string parameters = "")
            where T : class
        {
            using var httpClient = new HttpClient();

            AddStandardHeaders(httpClient.DefaultRequestHeaders);

            var httpResponse = await httpClient.GetAsync(baseUrl + endpoint + "?" + parameters);

            return await ParseHttpResponseAsync<T>(httpResponse);
        }

        /// <summary>
        /// Works like GetAsync but expects a JSON array. Only HttpResponseException is caught and
        /// turned into null, so a 4xx or 5xx reply yields null, while JSON parse errors and network
        /// failures still throw.
        /// </summary>
        private async Task<IEnumerable<T>?> GetListAsync<T>(string endpoint, string parameters = "")
            where T : class
        {
            try
            {
                using var httpClient = new HttpClient();

                AddStandardHeaders(httpClient.DefaultRequestHeaders);

                var httpResponse = await httpClient.GetAsync(baseUrl + endpoint + "?" + parameters);

                return await ParseHttpResponseForListAsync<T>(httpResponse);
            }
            catch (HttpResponseException)
            {
                return null;
            }
        }

        /// <summary>
        /// POSTs and checks the status only. The body, when given, is serialized to UTF-8 JSON, and
        /// the reply body is read only on failure, where it becomes the exception message.
        /// </summary>
        private async Task PostAsync(string endpoint, object? body)
        {
            using var httpClient = new HttpClient();

            AddStandardHeaders(httpClient.DefaultRequestHeaders);

            HttpResponseMessage httpResponse;

            if (body != null)
            {
                var requestJson = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

                // TrimEnd plus '/' puts exactly one slash between base and endpoint, whether or
                // not baseUrl ends in '/'.
                var requestUri = baseUrl.TrimEnd('/') + "/" + endpoint;

                // body is serialized with Newtonsoft, so the models' JsonProperty names are sent.
                httpResponse = await httpClient.PostAsync(requestUri, requestJson);
            }
            else
            {
                // Without a body, base and endpoint are joined directly, so this path relies on
                // baseUrl's trailing slash.
                httpResponse = await httpClient.PostAsync(baseUrl + endpoint, null);
            }

            await ThrowOnErrorStatusAsync(httpResponse);
        }

        /// <summary>
        /// Builds the request the same way as the non-generic overload, but the reply goes through
        /// ParseHttpResponseAsync, so a 2xx reply is deserialized into T and an empty or non-2xx
        /// reply throws.
        /// </summary>
        private async Task<T?> PostAsync<T>(string endpoint, object? body)
            where T : class
        {
            using var httpClient = new HttpClient();

            AddStandardHeaders(httpClient.DefaultRequestHeaders);

            HttpResponseMessage httpResponse;

            if (body != null)
            {
                var requestJson = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

                var requestUri = baseUrl.TrimEnd('/') + "/" + endpoint;

                httpResponse = await httpClient.PostAsync(requestUri, requestJson);
            }
            else
            {
                httpResponse = await httpClient.PostAsync(baseUrl + endpoint, null);
            }

            return await ParseHttpResponseAsync<T>(httpResponse);
        }

        /// <summary>
        /// Bodiless shorthand used by ArchiveUser and AddUserToGroup; it passes a null body, so the
        /// overload above posts null content.
        /// </summary>
        private async Task<T?> PostAsync<T>(string endpoint)
            where T : class
        {
            var result = await PostAsync<T>(endpoint, null);

            return result;
        }

        /// <summary>
        /// Sends a DELETE and checks only the status; the reply body is never deserialized. A
        /// response with no content object throws a plain Exception rather than
        /// HttpResponseException.
        /// </summary>
        private async Task DeleteAsync<T>(string endpoint)
            where T : class
        {
            using var httpClient = new HttpClient();

            AddStandardHeaders(httpClient.DefaultRequestHeaders);

            var httpResponse = await httpClient.DeleteAsync(baseUrl + endpoint);

            if (httpResponse.Content != null)
            {
                await ThrowOnErrorStatusAsync(httpResponse);
            }
            else
            {
                throw new Exception("Object Not Posted");
            }
        }

        /// <summary>
        /// Called on each new HttpClient before the request is sent. User-Agent and Accept are
        /// cleared first so each holds a single value. The user agent carries the executing
        /// assembly's version, and the API key header goes on every call.
        /// </summary>
        private void AddStandardHeaders(HttpRequestHeaders headers)
        {
            headers.UserAgent.Clear();

            var userAgentValue = new ProductInfoHeaderValue(new ProductHeaderValue("input.tordevik", Assembly.GetExecutingAssembly().GetName().Version.ToString()));

            headers.UserAgent.Add(userAgentValue);

            headers.Accept.Clear();

            headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            headers.Add("x-mindflash-apikey", apiKey);
        }

        /// <summary>
        /// For calls whose reply body is not used: any status other than 2xx throws, with the error
        /// body as the exception message.
        /// </summary>
        private static async Task ThrowOnErrorStatusAsync(HttpResponseMessage httpResponse)
        {
            if (!httpResponse.IsSuccessStatusCode)
            {
                // ResponseCode holds the numeric status, for example 404, next to the server's
                // error text.
                throw new HttpResponseException(await httpResponse.Content.ReadAsStringAsync())
                {
                    ResponseCode = (int)httpResponse.StatusCode,
                };
            }
        }

        /// <summary>
        /// Reads the body once, then either deserializes it on 2xx or throws HttpResponseException
        /// carrying the body and the status. Example: a 404 with body "not found" throws with
        /// message "not found" and ResponseCode 404.
        /// </summary>
        private async Task<T?> ParseHttpResponseAsync<T>(HttpResponseMessage httpResponse)
            where T : class
        {
            if (httpResponse.Content != null)
            {
                // Get the Response content from the httpResponse.
                var httpResponseBody = await httpResponse.Content.ReadAsStringAsync();

                // If the call was successful, get the contents.
                if ((int)httpResponse.StatusCode >= 200 && (int)httpResponse.StatusCode < 300)
                {
                    // If there's an issue parsing the data, this will error out.
                    T? result;

                    try
                    {
                        result = JsonConvert.DeserializeObject<T>(httpResponseBody);
                    }
                    catch (Exception ex)
                    {
                        // Parse failures are logged and then rethrown with 'throw;', which keeps
                        // the original stack trace.
                        Log.SimpleError(ex);

                        throw;
                    }

                    return result;
                }

                throw new HttpResponseException(httpResponseBody)
                {
                    ResponseCode = (int)httpResponse.StatusCode,
                };
            }

            // HandleNoContent throws for every status, including 2xx, so a reply without content
            // never returns normally.
            HandleNoContent((int)httpResponse.StatusCode);

            return null;
        }

        /// <summary>
        /// Mirrors ParseHttpResponseAsync for arrays, but it has no log-and-rethrow around
        /// deserialization, so a JsonException reaches the caller unlogged.
        /// </summary>
        private async Task<IEnumerable<T>?> ParseHttpResponseForListAsync<T>(HttpResponseMessage httpResponse)
            where T : class
        {
            if (httpResponse.Content != null)
            {
                // Get the Response content from the httpResponse.
                var httpResponseBody = await httpResponse.Content.ReadAsStringAsync();

                // If the call was successful, get the contents.
                if ((int)httpResponse.StatusCode >= 200 && (int)httpResponse.StatusCode < 300)
                {
                    var result = JsonConvert.DeserializeObject<IEnumerable<T>>(httpResponseBody);

                    return result;
                }

                throw new HttpResponseException(httpResponseBody)
                {
                    ResponseCode = (int)httpResponse.StatusCode,
                };
            }

            HandleNoContent((int)httpResponse.StatusCode);

            return null;
        }

        /// <summary>
        /// Chooses a message by status range and throws in every case. Ranges are tested in order:
        /// 2xx, 4xx, 5xx, and any other code falls to the unknown-code message. Example: 404 gets
        /// the generic client message, 400 the invalid-request one, and 504 the generic server
        /// message, since it has no case of its own.
        /// </summary>
        private void HandleNoContent(int statusCode)
        {
            // 2xx - Success
            if (statusCode >= 200 && statusCode < 300)
            {
                throw new HttpResponseException("The call was successful, but the return contents was empty, which is unexpected.")
                {
                    ResponseCode = statusCode,
                };
            }

            // 4xx - Client Errors
            if (statusCode >= 400 && statusCode < 500)
            {
                string message = $"A generic client request error occurred, without any additional information.";

                if (statusCode == 400)
                {
                    message = $"The request was invalid or could not be understood. Refomat the request and try again.";
                }

                throw new HttpResponseException(message)
                {
                    ResponseCode = statusCode,
                };
            }

            // 5xx - Server Errors
            if (statusCode >= 500 && statusCode < 600)
            {
                string message = $"A generic server error occurred, without any additional information.";

                // Only 500, 502 and 503 get specific text; other 5xx codes keep the generic
                // message set above.
                switch (statusCode)
                {
                    case 500:
                        message = "A Server error occurred.";
                        break;
                    case 502:
                        message = $"A Gateway error occurred. Try the request again.";
                        break;
                    case 503:
                        message = $"The service was unavailable at the time of the request. Try the request again.";
                        break;
                }

                throw new HttpResponseException(message)
                {
                    ResponseCode = statusCode,
                };
            }

            // Reached for codes below 200, in the 3xx range, or at 600 and above, such as 302; the
            // code is embedded in the message.
            throw new HttpResponseException($"An unknown HTTP Response Code [{statusCode}] was returned with no additional information.")
            {
                ResponseCode = statusCode,
            };
        }
    }
}
