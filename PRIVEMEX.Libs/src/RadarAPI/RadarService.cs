/*
 * Calls the Radar REST API for address autocomplete, address validation, forward geocoding and IP
 * geocoding. Public methods validate their input, build a query string and pass an endpoint to
 * GetAsync. GetAsync prefixes BASE_URL, sends the live key as the Authorization header and parses
 * the reply. 2xx bodies are deserialized with Newtonsoft.Json, other statuses throw
 * HttpResponseException, and a null Content always throws from HandleNoContent.
 * GetNormalizedAddress maps the first geocode match into a NormalizedAddressModel.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using System.Web;
using Castle.Core.Internal;
using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Libs.PrivemexApi;
using PRIVEMEX.Libs.RadarAPI.Requests;
using PRIVEMEX.Libs.RadarAPI.Responses;
using Newtonsoft.Json;

// ReSharper disable AsyncVoidMethod
// ReSharper disable ConvertIfStatementToReturnStatement

namespace PRIVEMEX.Libs.RadarAPI;

public class RadarService : IRadarService
{
    #region | Constants and Fields |

#pragma warning disable CA1802
    private const string RADAR_TEST_SECRET_KEY = "[Server Key]";
    private const string RADAR_LIVE_SECRET_KEY = "YOUR_RADAR_LIVE_SECRET_KEY";
    /// <summary>
    /// Read once when the type is initialized; the RADAR_BASE_URL environment variable overrides
    /// the default v1 base. Endpoints are appended with no separator, so a replacement should end
    /// with a slash.
    /// </summary>
    private static readonly string BASE_URL = Environment.GetEnvironmentVariable("RADAR_BASE_URL") ?? "https://api.radar.io/v1/";
#pragma warning restore CA1802
    #endregion | Constants and Fields |

    #region | Interface | =>
    #region | IRadarService | =>
    /// <summary>
    /// Returns the formatted text of each match with every "USA" removed and the ends trimmed, e.g.
    /// "1 Main St, Springfield, IL 62701 USA" becomes "1 Main St, Springfield, IL 62701". A null
    /// reply, address list or formatted address throws through the null-forgiving access, and any
    /// exception is logged and rethrown.
    /// </summary>
    public async Task<List<string>> GetAddresses(RadarAutoCompleteRequest request)
    {
        var addresses = new List<string>();
        try
        {
            var results = await AutoComplete(request);
            foreach (var addr in results!.Addresses!)
                addresses.Add(addr.FormattedAddress!.Replace("USA", "").Trim());
        }
        catch (Exception ex)
        {
            Log.Error(ex, true, "Error looking auto-complete addresses using Radar");
            throw;
        }

        return addresses;
    }

    public async Task<RadarAutoCompleteResponse?> AutoComplete(RadarAutoCompleteRequest request)
    {
        if (request is null)
        {
            throw new ArgumentNullException(nameof(request));
        }

        if (request.PartialAddress.IsNullOrEmpty())
        {
            throw new ArgumentException("Must search for an address", nameof(request));
        }

        // countryCode=US and layers=address are always sent. PartialAddress and Near are
        // URL-encoded, Layers is appended as given as a second layers value, and Limit always goes
        // last.
        var query = $@"?query={WebUtility.UrlEncode(request.PartialAddress)}&countryCode=US&layers=address";
        query = request.Near.IsNullOrEmpty() ? query : $"{query}&near={WebUtility.UrlEncode(request.Near)}";
        query = request.Layers.IsNullOrEmpty() ? query : $"{query}&layers={request.Layers}";
        // Example: PartialAddress "12 Main", Near "40.7,-74.0" and Limit 5 give
        // "?query=12+Main&countryCode=US&layers=address&near=40.7%2C-74.0&limit=5".
        query = $@"{query}&limit={request.Limit}";

        var endpoint = "search/autocomplete" + query;
        return await GetAsync<RadarAutoCompleteResponse>(endpoint);
    }

    public async Task<RadarAutoCompleteResponse?> ValidateAddress(RadarAddressValidationRequest request)
    {
        if (request is null)
        {
            throw new ArgumentNullException(nameof(request));
        }

        // City, StateCode and PostalCode are required; a missing one throws before any request is
        // sent.
        if (request.City.IsNullOrEmpty() || request.StateCode.IsNullOrEmpty() || request.PostalCode.IsNullOrEmpty())
        {
            throw new ArgumentException("Address information is insufficient.", nameof(request));
        }

        var query = $@"?countryCode={request.CountryCode}";
        query = $@"{query}&stateCode={WebUtility.UrlEncode(request.StateCode)}";
        query = $@"{query}&postalCode={WebUtility.UrlEncode(request.PostalCode)}";
        // Of the query values, all but the country code are URL-encoded here.
        query = $@"{query}&city={WebUtility.UrlEncode(request.City)}";

        // Optional parts are appended only when non-empty, each URL-encoded.
        query = request.AddressLabel.IsNullOrEmpty() ? query : $"{query}&addressLabel={WebUtility.UrlEncode(request.AddressLabel)}";
        query = request.Street.IsNullOrEmpty() ? query : $"{query}&street={WebUtility.UrlEncode(request.Street)}";
        query = request.Unit.IsNullOrEmpty() ? query : $"{query}&unit={WebUtility.UrlEncode(request.Unit)}";
        query = request.Number.IsNullOrEmpty() ? query : $"{query}&number={WebUtility.UrlEncode(request.Number)}";


        var endpoint = "addresses/validate" + query;
        return await GetAsync<RadarAutoCompleteResponse>(endpoint);
    }

    // --------------------------------------------------
    // NormalizedAddress
    // --------------------------------------------------
    public async Task<NormalizedAddressModel?> GetNormalizedAddress(string fullAddress)
    {
        // Input goes through FormatUtil's RemoveControlChars and RemoveExtraSpace and is then
        // trimmed before any check, so a whitespace-only address returns null without a request.
        fullAddress = FormatUtil.RemoveExtraSpace(FormatUtil.RemoveControlChars(fullAddress)).Trim();
        if (string.IsNullOrEmpty(fullAddress))
        {
            return null;
        }

        // PO boxes are not geocoded: a case-insensitive match on "po box", "p.o. box" or "p o box"
        // anywhere in the text returns null.
        if (fullAddress.ToLower().Contains("po box") || 
            fullAddress.ToLower().Contains("p.o. box") || 
            fullAddress.ToLower().Contains("p o box"))
        {
            return null;
        }

        // HttpUtility.UrlEncode writes spaces as '+', so "10 Elm St" becomes query=10+Elm+St.
        var query = $@"?query={HttpUtility.UrlEncode(fullAddress)}";
        var endpoint = "geocode/forward" + query;
        var resp = await GetAsync<RadarAutoCompleteResponse>(endpoint);

        NormalizedAddressModel? normalized = null;
        // Only the first address is used; a null reply or an empty list gives null.
        var match = resp?.Addresses?.FirstOrDefault();
        if (match != null)
        {
            // PartialMatch is false only when Confidence is "exact" or "interpolated" in any
            // letter case; a null or any other value, e.g. "fallback", marks the result partial.
            normalized = new NormalizedAddressModel
            {
                Source = "Radar API",
                Lat = match.Latitude.ToString(),
                Long = match.Longitude.ToString(),
                StreetAddress = match.AddressLabel,
                City = match.City,
                State = match.StateCode,
                Zip = match.PostalCode,
                County = match.County,
                NormalizedAddress = match.FormattedAddress,
                PartialMatch = match.Confidence == null || (
                    !match.Confidence.ToLower().Equals("exact") &&
                    !match.Confidence.ToLower().Equals("interpolated"))
            };
        }

        return normalized;
    }

    public async Task<RadarIpGeocodeResponse?> GetIpGeocode()
    {
        var endpoint = "geocode/ip";
        return await GetAsync<RadarIpGeocodeResponse>(endpoint);
    }
    #endregion | IRadarService | <=

    #region | Private | =>

    /// <summary>
    /// Used by every public call; it builds a new HttpClient per request, and the endpoint already
    /// carries its query string.
    /// </summary>
    private async Task<T?> GetAsync<T>(string endpoint) where T : class
    {
        using var httpClient = new HttpClient();
        AddStandardHeaders(httpClient.DefaultRequestHeaders);

        var httpResponse = await httpClient.GetAsync(BASE_URL + endpoint);
        return await ParseHttpResponseAsync<T>(httpResponse);
    }

    /// <summary>
    /// Turns an HttpResponseException into null; other errors propagate.
    /// </summary>
    private async Task<IEnumerable<T>?> GetListAsync<T>(string endpoint) where T : class
    {
        try
        {
            using var httpClient = new HttpClient();
            AddStandardHeaders(httpClient.DefaultRequestHeaders);
            var httpResponse = await httpClient.GetAsync(BASE_URL + endpoint);

            return await ParseHttpResponseForListAsync<T>(httpResponse);
        }
        catch (HttpResponseException ex)
        {
            var errorMessage = ex.Message;
            return null;
        }
    }

    /// <summary>
    /// With a body, PostAsJsonAsync serializes it with System.Text.Json rather than
    /// Newtonsoft.Json; without one an empty POST is sent.
    /// </summary>
    private async Task<T?> PostAsync<T>(string endpoint, object? body) where T : class
    {
        using var httpClient = new HttpClient();
        AddStandardHeaders(httpClient.DefaultRequestHeaders);
        HttpResponseMessage? httpResponse;

        if (body != null)
        {
            var data = new StringContent(JsonConvert.SerializeObject(body));
            httpResponse = await httpClient.PostAsJsonAsync(BASE_URL + endpoint, body);
        }
        else
        {
            httpResponse = await httpClient.PostAsync(BASE_URL + endpoint, null);
        }

        return await ParseHttpResponseAsync<T>(httpResponse);
    }

    private async Task<T?> PostAsync<T>(string endpoint) where T : class
    {
        return await PostAsync<T>(endpoint, null);
    }

    /// <summary>
    /// User-Agent becomes "tordevik/" plus the executing assembly's version, Authorization carries
    /// RADAR_LIVE_SECRET_KEY as the raw header value, and Accept is JSON only.
    /// </summary>
    private void AddStandardHeaders(HttpRequestHeaders headers)
    {
        headers.UserAgent.Clear();
        var product = new ProductInfoHeaderValue(new ProductHeaderValue("tordevik",
            System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()));
        headers.UserAgent.Add(product);
        headers.Add("Authorization", RADAR_LIVE_SECRET_KEY);
        headers.Accept.Clear();
        headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
    }

    /// <summary>
    /// 2xx bodies become T, which is null for a JSON null. Other statuses with a body throw, with
    /// the body as the message and the status as ResponseCode.
    /// </summary>
    private async Task<T?> ParseHttpResponseAsync<T>(HttpResponseMessage httpResponse) where T : class
    {
        if (httpResponse.Content != null)
        {
            var content = await httpResponse.Content.ReadAsStringAsync();

            if (httpResponse.StatusCode >= (HttpStatusCode)200 && httpResponse.StatusCode < (HttpStatusCode)300)
            {
                return JsonConvert.DeserializeObject<T>(content);
            }

            throw new HttpResponseException(content) {ResponseCode = (int) httpResponse.StatusCode};
        }

        HandleNoContent((int)httpResponse.StatusCode);

        return null;
    }

    /// <summary>
    /// Same rules, with the body read as a JSON array of T.
    /// </summary>
    private async Task<IEnumerable<T>?> ParseHttpResponseForListAsync<T>(HttpResponseMessage httpResponse) where T : class
    {
        if (httpResponse.Content != null)
        {
            var content = await httpResponse.Content.ReadAsStringAsync();

            if (httpResponse.StatusCode >= (HttpStatusCode)200 && httpResponse.StatusCode < (HttpStatusCode)300)
            {
                return JsonConvert.DeserializeObject<IEnumerable<T>>(content);
            }

            throw new HttpResponseException(content) { ResponseCode = (int)httpResponse.StatusCode };
        }

        HandleNoContent((int)httpResponse.StatusCode);

        return null;
    }

    /// <summary>
    /// Always throws. 2xx means unexpectedly empty, 4xx is generic except 400, and 5xx is generic
    /// except 500, 502 and 503. Any other code, e.g. 301, gets the unknown-code message with the
    /// number in brackets.
    /// </summary>
    private void HandleNoContent(int statusCode)
    {
        // documented return codes from https://developers.Procore.com/documentation/http-status-codes

        if (statusCode >= 200 && statusCode < 300)
        {
            throw new HttpResponseException("The call was successful, but the return contents was empty, which is unexpected.") { ResponseCode = statusCode };
        }

        if (statusCode >= 400 && statusCode < 500)
        {
            var message = "A generic client request error occurred, without any additional information.";
            if (statusCode == 400)
                message = "The request was invalid or could not be understood by PRIVEMEX API. Reformat the request and try again.";

            throw new HttpResponseException(message) { ResponseCode = statusCode };

        }

        if (statusCode >= 500 && statusCode < 600)
        {
            var message = "A generic server error occurred, without any additional information.";
            switch (statusCode)
            {
                case 500:
                    message = "A Server error occurred.";
                    break;
                case 502:
                    message = "A Gateway error occurred. The web server had trouble. Try the request again.";
                    break;
                case 503:
                    message = "The service was unavailable at the time of the request. Try the request again.";
                    break;
            }
            throw new HttpResponseException(message) { ResponseCode = statusCode };
        }

        throw new HttpResponseException($"An unknown HTTP Response Code [{statusCode}] was returned with no additional information.") { ResponseCode = statusCode };
    }
    #endregion | Private | <=
    #endregion | Interface | <=
}
