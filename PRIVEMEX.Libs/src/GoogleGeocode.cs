/*
 * Looks up a street address with the Google Geocoding API and reduces the first result to a
 * NormalizedAddressModel. GetNormalizedAddress cleans the text and rejects PO boxes.
 * GetAPIResultObject deserializes the response and returns null unless the status is OK.
 * GetAPIResultJson blocks on the async HTTP call, which builds its query from the cleaned address
 * and the key.
 */
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VgCache;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace PRIVEMEX.Libs;

public static class GoogleGeocode
{
  /// <summary>
  /// The GOOGLE_GEOCODE_URL environment variable, read once when the type loads, replaces the
  /// default endpoint; like the default, it must end with '?' so the query string can be appended
  /// directly.
  /// </summary>
  static readonly string mBaseURL = Environment.GetEnvironmentVariable("GOOGLE_GEOCODE_URL") ?? "https://maps.googleapis.com/maps/api/geocode/json?";
  const string mApiKeyValue = "YOUR_GOOGLE_GEOCODING_API_KEY";

  private static string GetSearchQS(string fullAddress)
  {
    fullAddress = FormatUtil.RemoveControlChars(fullAddress);
    if (string.IsNullOrWhiteSpace(fullAddress)) { return ""; }
    var q = HttpUtility.UrlEncode(fullAddress);
    if (string.IsNullOrWhiteSpace(q)) { return ""; }
    return $"address={q}&key={mApiKeyValue}";
  }
  public static async Task<string> GetAPIResultJsonAsync(string fullAddress)
  {
    var qs = GetSearchQS(fullAddress);

    string uri = mBaseURL + qs;
    string jsonResult = "";
    using HttpClient httpClient = new HttpClient();
    // GetAsync does not throw on error status codes, so an error response body is still returned
    // and is judged later by its status field.
    try
    { jsonResult = await (await httpClient.GetAsync(uri)).Content.ReadAsStringAsync(); }
    catch (System.Net.WebException wex)
    {
      // Only a Forbidden WebException is rethrown; other WebExceptions leave jsonResult empty. Any
      // other exception is rethrown with the key masked as *** in the URI.
      if (wex.Response is System.Net.HttpWebResponse response &&
         response.StatusCode == System.Net.HttpStatusCode.Forbidden)
      {
        throw new Exception("Google Geocoding API error. civicdata.example cannot find political districts for new voters until this is fixed.", wex);
      }
    }
    catch (Exception ex) { throw new Exception($"Failed for {uri.Replace(mApiKeyValue, "***")}", ex); }

    return jsonResult;
  }
  public static string GetAPIResultJson(string fullAddress)
  {
    // Task.Run runs the request on the thread pool, and GetResult blocks the caller until it
    // finishes, rethrowing its exception unwrapped.
    var j = Task.Run(async () => { return await GetAPIResultJsonAsync(fullAddress); }).GetAwaiter().GetResult();

    return j;
  }
  public static GoogleGeocodeJson.Result? GetAPIResultObject(string fullAddress)
  {
    if (string.IsNullOrWhiteSpace(fullAddress)) { return null; }
    var jsonResult = GetAPIResultJson(fullAddress);
    if (string.IsNullOrWhiteSpace(jsonResult)) { return null; }

    GoogleGeocodeJson.RootObject? rootObject = null;
    try
    {
      rootObject = Newtonsoft.Json.JsonConvert.DeserializeObject<GoogleGeocodeJson.RootObject>(jsonResult);
    }
    catch (Exception ex)
    {
      throw new Exception($"Google Geocoding Error: Error deserializing JSON result", ex);
    }
    if (rootObject == null) { return null; }

    // search status
    var searchError = "";
    // A status other than "OK", or any error_message, gives null; the collected text is only
    // tested for being empty.
    if (rootObject.status == null || rootObject.status != "OK")
    {
      searchError += rootObject.status;
    }
    if (!string.IsNullOrWhiteSpace(rootObject.error_message))
    {
      searchError += "\r\n\r\n --- Error: " + rootObject.error_message;
    }

    if (searchError != "") { return null; }

    return rootObject.results?.FirstOrDefault();
  }
  public static NormalizedAddressModel? GetNormalizedAddress(string fullAddress)
  {
    // The input street address is tricky.
    //  * If it's missing a street address num, google won't know the right result
    //  * but that must still be stored in our DB.
    //  * Also it's missing or wrong, the lookup, zip or state could be missing or wrong

    fullAddress = FormatUtil.RemoveExtraSpace(FormatUtil.RemoveControlChars(fullAddress)).Trim();
    if (string.IsNullOrEmpty(fullAddress)) { return null; }
    // PO box addresses are rejected before any request; the check lowercases the text and accepts
    // three spellings.
    if (fullAddress.ToLower().Contains("po box") || fullAddress.ToLower().Contains("p.o. box") || fullAddress.ToLower().Contains("p o box"))
    { return null; }

    var obj = GetAPIResultObject(fullAddress);
    // A latitude or longitude that is null or exactly 0 counts as missing, as does an empty
    // formatted_address.
    if (obj == null ||
      obj.geometry == null ||
      obj.geometry.location == null ||
      obj.geometry.location.lat == null ||
      obj.geometry.location.lat == 0 ||
      obj.geometry.location.lng == null ||
      obj.geometry.location.lng == 0 ||
      string.IsNullOrEmpty(obj.formatted_address))
    {
      return null;
    }

    var result = new NormalizedAddressModel();

    var formattedAddr = AddressUtil.RemoveUSA(obj.formatted_address ?? "");
    result.NormalizedAddress = formattedAddr;

    // ToString uses the current culture, so the decimal separator can be a comma.
    result.Lat = obj.geometry.location.lat.ToString();
    result.Long = obj.geometry.location.lng.ToString();

    // PartialMatch comes from partial_match when present; otherwise only a ROOFTOP location type
    // counts as an exact match.
    if (obj.partial_match.HasValue)
    {
      result.PartialMatch = obj.partial_match.GetValueOrDefault();
    }
    else if (obj.geometry.location_type.ToUpper() == "ROOFTOP")
    {
      result.PartialMatch = false;
    }
    else
    {
      result.PartialMatch = true;
    }

    result.Source = "Google Maps API";
    var streetNum = "";
    var streetName = "";
    result.City = "";
    result.State = "";
    result.Zip = "";
    result.Country = "";
    result.County = "";
    // Components are matched by their types list, and when two share a type the later one wins;
    // "Kings County" becomes "Kings".
    foreach (var r in obj.address_components)
    {
      if (r.types.Contains("locality"))
      {
        result.City = r.short_name.Trim();
      }
      if (r.types.Contains("administrative_area_level_1"))
      {
        result.State = r.short_name.Trim();
      }
      if (r.types.Contains("postal_code"))
      {
        result.Zip = r.short_name.Trim();
      }
      if (r.types.Contains("street_number"))
      {
        streetNum = r.short_name.Trim();
      }
      if (r.types.Contains("route"))
      {
        streetName = r.short_name.Trim();
      }

      if (r.types.Contains("country"))
      {
        result.Country = r.short_name.Trim();
      }
      if (r.types.Contains("administrative_area_level_2"))
      {
        result.County = r.short_name.Trim().Replace("County", "").Trim();
      }
    }

    // A result with no country component also leaves Country empty and is rejected here.
    if (result.Country.ToUpper() != "US") { return null; }

    result.StreetAddress = (streetNum + " " + streetName).Trim();

    return result;
  }
}
