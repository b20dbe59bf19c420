#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgCache;
using PRIVEMEX.Data.Libs;
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Libs.Extensions;
using Newtonsoft.Json;

#endregion

namespace PRIVEMEX.Libs.Cicero;

/// <summary>
/// Static client for the Cicero civic-data API plus a database cache of non-geocoded lookups keyed
/// by call type, latitude, longitude and district type.
/// </summary>
public static class Cicero
{
    // Production
    private static readonly string mCiceroBaseURL = Environment.GetEnvironmentVariable("CICERO_BASE_URL") ?? "https://app.cicerodata.com/v3.1/";
    private const string mCiceroApiKey = "?key=YOUR_CICERO_API_KEY";

    private const string mCiceroResponseFormat = "&format=json";
    /// <summary>
    /// Appended last to every request URL so each call asks for up to 200 results.
    /// </summary>
    private const string mCiceroMaxResults = "&max=200";

    /// <summary>
    ///     Reaches out to Cicero's api to get the JSON for a query.
    /// </summary>
    /// <param name="ciceroQuery">Query object that holds lat, long, search parameters, and query type</param>
    private static string GetCiceroAPIJson(CiceroQuery ciceroQuery)
    {
        // Throws ArgumentException before any HTTP call when latitude or longitude is missing.
        var queryString = GetNonGeoCodedSearchQS(ciceroQuery);
        var apiCallType = ciceroQuery.ApiCallType.ToString().ToLower();
        // Example: with the legislative call type the URL starts
        // ".../v3.1/legislative_district?key=..." followed by "&lat=..&lon=..", then format and
        // max.
        var uri = $"{mCiceroBaseURL}{apiCallType}{mCiceroApiKey}{queryString}{mCiceroResponseFormat}{mCiceroMaxResults}";

        // Blocks the calling thread until the response arrives; running on Task.Run keeps the
        // await off any captured synchronization context.
        return Task.Run(async () => { return await GetCiceroResponseAsync(uri); }).GetAwaiter().GetResult();
    }

    /// <summary>
    ///     Reaches out to Cicero's api to get the JSON for a query.
    /// </summary>
    /// <param name="endpoint">Cicero API endpoint after "v3.1/".  Example: "government-layers"</param>
    /// <param name="parameters">URL parameters to pass to Cicero.  Please construct & encode these in the call.</param> 
    public static async Task<string> GetCiceroAPIJsonAsync(string endpoint, string parameters = "")
    {
        return await GetCiceroResponseAsync($"{mCiceroBaseURL}{endpoint}{mCiceroApiKey}{mCiceroResponseFormat}{parameters}{mCiceroMaxResults}");
    }

    /// <summary>
    ///     Reaches out to Cicero's api to get the JSON for a query.
    /// </summary>
    /// <param name="endpoint">Cicero API endpoint after "v3.1/".  Example: "government-layers"</param>
    /// <param name="parameters">URL parameters to pass to Cicero.  Please construct & encode these in the call.</param>
    private static string GetCiceroAPIJson(string endpoint, string parameters = "")
    {
        var uri = $"{mCiceroBaseURL}{endpoint}{mCiceroApiKey}{mCiceroResponseFormat}{parameters}{mCiceroMaxResults}";
        return Task.Run(async () => { return await GetCiceroResponseAsync(uri); }).GetAwaiter().GetResult();
    }

    private static async Task<string> GetCiceroResponseAsync(string uri)
    {
        var jsonResult = "";

        // A new HttpClient per call; each request opens its own connection.
        using (var client = new HttpClient())
        {
            try
            {
                // Send it to Cicero and get back the data
                var response = await client.GetAsync(uri);
                // A forbidden status means the credits are used up; any other non-success status
                // throws so that no error body is passed on as data.
                if (response.StatusCode == HttpStatusCode.Forbidden)
                    throw new WebException("Forbidden", WebExceptionStatus.ProtocolError);
                response.EnsureSuccessStatusCode();
                jsonResult = await response.Content.ReadAsStringAsync();
            }
            // If there is an error in the response, throw it.
            catch (WebException webEx)
            {
                if (webEx.Status == WebExceptionStatus.ProtocolError ||
                    (webEx.Response is HttpWebResponse &&
                    (webEx.Response as HttpWebResponse).StatusCode == HttpStatusCode.Forbidden))
                    throw new Exception(
                        "URGENT: We are out of Cicero credits. tordeVik.com cannot find political districts for new voters until this is fixed.",
                        webEx);
            }
            // If there is an error in the response, throw it.
            catch (Exception ex)
            {
                // Wraps every other failure with the full URI, which includes the API key
                // parameter, so the message exposes it wherever it is logged.
                throw new Exception("Failed for " + uri, ex);
            }
        }

        return jsonResult;
    }


    /// <summary>
    ///     Uses tool to look up state lower, state upper, judicial, school, and LOCAL_EXEC.
    /// </summary>
    /// <param name="ciceroQuery">Query object that holds lat, long, search parameters, and query type</param>
    /// <param name="stateK">
    ///     State Abbreviation used for matching Ls and Us with state-level executive seats that may share the
    ///     same
    /// </param>
    /// <param name="effectiveDate">
    ///     Date of election being queried, used as the basis for
    ///     determining which districts were around at that time.
    /// </param>
    public static List<CiceroDistrict> GetNonGeoCodedDistricts(CiceroQuery ciceroQuery, string stateK,
        DateTime effectiveDate)
    {
        // The Legislative query which will get the leg. districts
        var districts = GetNonGeoCodedLD(ciceroQuery);

        if (districts == null)
            return null;

        // The Non-Legislative query which will get the school districts
        districts.AddRange(GetNonGeoCodedSchoolDistricts(ciceroQuery) ?? Enumerable.Empty<CiceroDistrict>());

        // Must run before FixNullOcdId but after school districts are added; only lower-chamber
        // types are touched here.
        FixSingleDistrictStates(districts, stateK);
        FixNullOcdId(districts);

        return districts;
    }

    /// <summary>
    ///     Uses tool to look up school districts.
    /// </summary>
    /// <param name="ciceroQuery">Query object that holds lat, long, search parameters, and query type</param>
    private static List<CiceroDistrict> GetNonGeoCodedSchoolDistricts(CiceroQuery ciceroQuery)
    {
        // Mutates the caller's query object; DistrictType and ApiCallType stay changed after the
        // call returns, and both are part of the cache key.
        ciceroQuery.DistrictType = "School";
        return GetNonGeoCodedNonLD(ciceroQuery, true);
    }

    /// <summary>
    ///     Uses tool to look up judicial districts.
    /// </summary>
    /// <param name="ciceroQuery">Query object that holds lat, long, search parameters, and query type</param>
    public static List<CiceroDistrict> GetNonGeoCodedJudicialDistricts(CiceroQuery ciceroQuery)
    {
        ciceroQuery.DistrictType = "Judicial";
        return GetNonGeoCodedNonLD(ciceroQuery, true);
    }

    /// <summary>
    ///     API call to CiceroAPI to pull down current Legislative Districts
    /// </summary>
    /// <returns>List of Current Districts from Cicero</returns>
    public static CiceroDistrictList GetNonGeoCodedLD(CiceroQuery ciceroQuery, bool UseCache = true)
    {
        GeoLegDist.NonGeoCodedRootObject nonGeoCodedLDRootObject = null;
        var errorText = "";

        // ApiCallType is set here, before the cache lookup, because it forms part of the cache key
        // and the URL path.
        ciceroQuery.ApiCallType = CiceroQuery.Api.Legislative_District;
        var ciceroCache = GetCiceroNonGeoCodedResult(ciceroQuery, UseCache);
        if (ciceroCache == null || string.IsNullOrWhiteSpace(ciceroCache.JsonResult))
            return null;
        try
        {
            nonGeoCodedLDRootObject =
                JsonConvert.DeserializeObject<GeoLegDist.NonGeoCodedRootObject>(ciceroCache.JsonResult);
        }
        catch (Exception ex)
        {
            throw new Exception("CiceroError: Error decoding Cicero JSON result", ex);
        }

        errorText = "";
        // errors and messages must be non-null in the JSON; a response missing either throws
        // NullReferenceException here.
        if (nonGeoCodedLDRootObject.response.errors.Count > 0)
            errorText += string.Join("\r\n", nonGeoCodedLDRootObject.response.errors.ToArray());

        if (nonGeoCodedLDRootObject.response.messages.Count > 0)
        {
            errorText += "\r\n\r\n --- Messages\r\n";
            errorText += string.Join("\r\n", nonGeoCodedLDRootObject.response.messages.ToArray());
        }

        // Cicero throws an error if no district was found - it's not really an error 
        // - so don't treat it as an error.  Instead, let the function caller know 
        // that we didn't find a district.
        // We need to do this check before we show the user all errors because this is one of them! :(
        if (errorText != "" && errorText.Contains("No cicero results found"))
            return null;

        if (errorText != "")
            throw new Exception("CiceroError: Format Error: " + errorText + "; Parameters: " + GetNonGeoCodedSearchQS(ciceroQuery));

        // Null when the response has no results object, same as the not-found case.
        return nonGeoCodedLDRootObject.response.results?.districts;
    }

    /// <summary>
    ///     API call to CiceroAPI to pull down current Non-Legislative Districts
    /// </summary>
    /// <returns>List of Current Districts from Cicero</returns>
    public static CiceroDistrictList GetNonGeoCodedNonLD(CiceroQuery ciceroQuery, bool UseCache = true)
    {
        GeoNonLegDist.NonGeoCodedRootObject nonGeoCodedNLDRootObject = null;
        var errorText = "";

        ciceroQuery.ApiCallType = CiceroQuery.Api.NonLegislative_District;
        var ciceroCache = GetCiceroNonGeoCodedResult(ciceroQuery, UseCache);
        if (ciceroCache == null || string.IsNullOrWhiteSpace(ciceroCache.JsonResult))
            return null;

        try
        {
            nonGeoCodedNLDRootObject =
                JsonConvert.DeserializeObject<GeoNonLegDist.NonGeoCodedRootObject>(ciceroCache.JsonResult);
        }
        catch (Exception ex)
        {
            throw new Exception("CiceroError: Error decoding Cicero JSON result", ex);
        }

        errorText = "";
        if (nonGeoCodedNLDRootObject.response.errors.Count > 0)
            errorText += string.Join("\r\n", nonGeoCodedNLDRootObject.response.errors.ToArray());
        if (nonGeoCodedNLDRootObject.response.messages.Count > 0)
        {
            errorText += "\r\n\r\n --- Messages\r\n";
            errorText += string.Join("\r\n", nonGeoCodedNLDRootObject.response.messages.ToArray());
        }

        // Non-legislative and official lookups treat a different phrase as not-found than the
        // legislative one does.
        if (errorText != "" && errorText.Contains("No geocoding results found"))
            return null;

        if (errorText != "")
            throw new Exception("CiceroError: Format Error: " + errorText + ", Parameters: " + GetNonGeoCodedSearchQS(ciceroQuery));
        return nonGeoCodedNLDRootObject.response.results?.districts;
    }


    /// <summary>
    ///     API call to CiceroAPI to pull down officials
    /// </summary>
    /// <returns>List of officials from Cicero</returns>
    public static List<GeoOfficial.Official> GetNonGeoCodedOfficial(CiceroQuery ciceroQuery, bool UseCache = true)
    {
        GeoOfficial.NonGeoCodedRootObject nonGeoCodedOfficialRootObject = null;
        var errorText = "";

        ciceroQuery.ApiCallType = CiceroQuery.Api.Official;

        var ciceroCache = GetCiceroNonGeoCodedResult(ciceroQuery, UseCache);
        if (ciceroCache == null || string.IsNullOrWhiteSpace(ciceroCache.JsonResult))
            return null;

        try
        {
            // Unlike the district lookups, a JSON decoding failure here yields null instead of
            // throwing.
            nonGeoCodedOfficialRootObject = JsonConvert.DeserializeObject<GeoOfficial.NonGeoCodedRootObject>(ciceroCache.JsonResult);
        }
        catch (Exception)
        {
            return null;
        }

        errorText = "";
        if (nonGeoCodedOfficialRootObject.response.errors.Count > 0)
            errorText += string.Join("\r\n", nonGeoCodedOfficialRootObject.response.errors.ToArray());
        if (nonGeoCodedOfficialRootObject.response.messages.Count > 0)
        {
            errorText += "\r\n\r\n --- Messages\r\n";
            errorText += string.Join("\r\n", nonGeoCodedOfficialRootObject.response.messages.ToArray());
        }

        if (errorText != "" && errorText.Contains("No geocoding results found"))
            return null;

        if (errorText != "")
            throw new Exception("CiceroError: Format Error: " + errorText + ", Parameters: " + GetNonGeoCodedSearchQS(ciceroQuery));
        return nonGeoCodedOfficialRootObject.response.results?.officials;
    }

    /// <summary>
    ///     API call to CiceroAPI to pull down officials
    /// </summary>
    /// <returns>List of officials from Cicero, empty if none were found</returns>
    public static List<GeoOfficial.Official> GetNonGeoCodedOfficials(CiceroQuery ciceroQuery)
    {
        var officials = GetNonGeoCodedOfficial(ciceroQuery);
        // Null and empty are both turned into a new empty list, so callers never see null.
        return officials == null || officials.Count == 0 ? new List<GeoOfficial.Official>() : officials;
    }

    /// <summary>
    ///     Build the query string for non-geo-coded districts.
    /// </summary>
    /// <param name="ciceroQuery">Query object that holds lat, long, search parameters, and query type</param>
    private static string GetNonGeoCodedSearchQS(CiceroQuery ciceroQuery)
    {
        if (ciceroQuery.Latitude == null || ciceroQuery.Longitude == null)
            throw new ArgumentException("Missing latitude or longitude", nameof(ciceroQuery));

        // Coordinates are formatted with the current culture, so a comma decimal separator would
        // change the query text; the same string also feeds the error messages.
        var queryString = $"&lat={ciceroQuery.Latitude}&lon={ciceroQuery.Longitude}";

        var districtTypeValue = HttpUtility.UrlEncode(ciceroQuery.DistrictType ?? "");
        if (districtTypeValue != "")
            queryString = queryString + $"&type={districtTypeValue}";

        if (ciceroQuery.EffectiveDate != null)
            queryString = queryString + $"&valid_on={ciceroQuery.EffectiveDate.Value:yyyy-MM-dd}";

        return queryString;
    }

    /// <summary>
    ///     Return the Cicero results for the specified query.
    /// </summary>
    /// <param name="ciceroQuery">Query object that holds lat, long, search parameters, and query type</param>
    private static CacheCiceroNonGeoT GetCiceroNonGeoCodedResult(CiceroQuery ciceroQuery, bool UseCache = true)
    {
        var jsonResult = "";
        var firstPullFromCicero = false;

        CacheCiceroNonGeoT ciceroNonGeoCodedResult = null;
        // The argument 300 is passed to the context factory; the context is disposed before the
        // result is returned, so the returned entity is detached.
        using (var ctx = DbContextFactory.NewContext<VgCacheContext>(300))
        {
            // Find uses the four-part key in this order; a null DistrictType is part of the key as
            // given.
            ciceroNonGeoCodedResult = ctx.CacheCiceroNonGeoTs.Find((byte)ciceroQuery.ApiCallType, ciceroQuery.Latitude,
                ciceroQuery.Longitude, ciceroQuery.DistrictType);

            // See if GeoLocation record already Exists.
            if (UseCache &&
                ciceroNonGeoCodedResult != null)
                jsonResult = ciceroNonGeoCodedResult.JsonResult ?? "";
            // Go to Cicero if not in database.
            if (jsonResult == "")
            {
                jsonResult = GetCiceroAPIJson(ciceroQuery); // Pull from the Cicero API Database
                firstPullFromCicero = true;
            }

            // Bail early if nothing to return.
            if (string.IsNullOrEmpty(jsonResult))
                return null;

            // Cache results.
            try
            {
                // Rows read from the cache are not rewritten, keeping their CacheDateTime.
                if (firstPullFromCicero)
                {
                    if (ciceroNonGeoCodedResult == null)
                    {
                        ciceroNonGeoCodedResult = new CacheCiceroNonGeoT
                        {
                            CacheApiCallTypeK = (byte)ciceroQuery.ApiCallType,
                            Latitude = ciceroQuery.Latitude.Value,
                            Longitude = ciceroQuery.Longitude.Value,
                            DistrictType = ciceroQuery.DistrictType,
                            SearchAddress = ciceroQuery.SearchAddress
                        };
                        ctx.CacheCiceroNonGeoTs.Add(ciceroNonGeoCodedResult);
                    }

                    // CacheDateTime is stamped on every fresh pull, including overwrites of an
                    // existing row.
                    ciceroNonGeoCodedResult.CacheDateTime = DateTimeUtil.CTNow();
                    ciceroNonGeoCodedResult.JsonResult = jsonResult;
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Cache write failures are logged and swallowed; the freshly pulled result is
                // still returned.
                Log.Error(null, "", 0, 0, ex, true, "");
            }
        }

        return ciceroNonGeoCodedResult;
    }

    /// <summary>
    /// Replaces a null or empty ocd_id with an empty string and logs the district JSON.
    /// </summary>
    private static void FixNullOcdId(List<CiceroDistrict> districts)
    {
        // Loop over districts fixing any nulls on Ocd_Id so that queries don't get screwed up
        foreach (var district in districts)
            if (StringExtensions.IsNullOrEmpty(district.ocd_id))
            {
                var json = JsonConvert.SerializeObject(district);
                Log.Error(new ArgumentNullException(nameof(district.ocd_id)), false,
                    $"District information: {json}");
                district.ocd_id = string.Empty;
            }
    }

    /// <summary>
    /// Normalizes lower-chamber district ids to "1" when blank or equal to the state abbreviation.
    /// </summary>
    private static void FixSingleDistrictStates(List<CiceroDistrict> districts, string stateK)
    {
        // Loop over districts looking for districts that are null and belong to states that have single districts (Our systems expect "1" for a district_id)
        foreach (var district in districts)
            if (district.district_type == "NATIONAL_LOWER" || district.district_type == "STATE_LOWER")
                // ND, Montana, SD (SD fetches as NULL)
                if (string.IsNullOrWhiteSpace(district.district_id) || district.district_id == stateK)
                    district.district_id = "1";
    }

    public static List<CiceroElectionEvents.ElectionEvent> GetElectionEvents(string endpoint, string parameters = "")
    {
        // parameters is given without a leading "&"; this adds it.
        var queryString = $"&{parameters}";
        var jsonResult = GetCiceroAPIJson(endpoint, queryString);

        if (string.IsNullOrWhiteSpace(jsonResult))
            return null;

        CiceroElectionEvents.RootObject ccgResponse;
        try
        {
            ccgResponse = JsonConvert.DeserializeObject<CiceroElectionEvents.RootObject>(jsonResult);
        }
        catch (Exception)
        {
            return null;
        }

        var outp = "";
        if (ccgResponse.Response.Errors.Count > 0)
            outp += string.Join("\r\n", ccgResponse.Response.Errors.ToArray());

        if (ccgResponse.Response.Messages.Count > 0)
        {
            outp += "\r\n\r\n --- Messages\r\n";
            outp += string.Join("\r\n", ccgResponse.Response.Messages.ToArray());
        }

        // Unlike the district lookups, any error or message text throws; no not-found phrase is
        // exempt.
        if (outp != "")
            throw new Exception("CiceroError: Format Error: " + outp);

        var r = ccgResponse.Response.Result;
        // Null when the response carries no result object.
        return r == null ? null : r.ElectionEvents;
    }

    public static List<CiceroCoverage.Coverage> GetDataCoverage(string endpoint)
    {
        var jsonResult = GetCiceroAPIJson(endpoint);

        if (string.IsNullOrWhiteSpace(jsonResult))
            return null;

        CiceroCoverage.RootObject ccgResponse;
        try
        {
            ccgResponse = JsonConvert.DeserializeObject<CiceroCoverage.RootObject>(jsonResult);
        }
        catch (Exception)
        {
            // Decoding failures return null, same as an empty response.
            return null;
        }

        var outp = "";
        if (ccgResponse.Response.Errors.Count > 0)
            outp += string.Join("\r\n", ccgResponse.Response.Errors.ToArray());

        if (ccgResponse.Response.Messages.Count > 0)
        {
            outp += "\r\n\r\n --- Messages\r\n";
            outp += string.Join("\r\n", ccgResponse.Response.Messages.ToArray());
        }

        if (outp != "")
            throw new Exception("CiceroError: Format Error: " + outp);

        var r = ccgResponse.Response.Result;
        return r == null ? null : r.Coverages;
    }

    /// <summary>
    /// Maps a Cicero district type and subtype to an OfficeType; unknown district types default to
    /// Statewide. district_type must be non-null.
    /// </summary>
    public static OfficeType LookupOfficeTypeForCiceroDistrict(CiceroDistrict district)
    {
        var officeType = OfficeType.Statewide;
        switch (district.district_type.ToUpper())
        {
            case "NATIONAL_EXEC":
                officeType = OfficeType.PresVP;
                break;
            case "NATIONAL_UPPER":
                officeType = OfficeType.UsSenate;
                break;
            case "NATIONAL_LOWER":
                officeType = OfficeType.UsCongress;
                break;
            case "STATE_EXEC":
                // Need to branch the office Ks here.
                if (district.subtype.ToUpper() == "EXEC")
                    officeType = OfficeType.Statewide;
                else if (district.subtype.ToUpper() == "BOARD OF EDUCATION")
                    officeType = OfficeType.StateBoardOfEducation;
                else
                    officeType = OfficeType.Statewide; // Default
                break;
            case "STATE_UPPER":
                officeType = OfficeType.StateSenate;
                break;
            case "STATE_LOWER":
                officeType = OfficeType.StateHouse;
                break;
            case "LOCAL_EXEC":
                // Need to branch the office Ks here.
                switch (district.subtype.ToUpper())
                {
                    case "COUNTY":
                        officeType = OfficeType.Countywide;
                        break;
                    // Any subtype other than COUNTY, including CITY, maps to a city office.
                    default: // "CITY":
                        officeType = OfficeType.Citywide;
                        break;
                }

                break;
            case "LOCAL":
                // Need to branch the office Ks here.
                switch (district.subtype.ToUpper())
                {
                    case "COUNTY":
                        // An "At Large" local district is treated as the executive seat; any other
                        // id is a single-district seat. district_id must be non-null here.
                        if (district.district_id.ToUpper().Equals("AT LARGE"))
                            officeType = OfficeType.Countywide;
                        else
                            officeType = OfficeType.County;
                        break;
                    default:
                        if (district.district_id.ToUpper().Equals("AT LARGE"))
                            officeType = OfficeType.Citywide;
                        else
                            officeType = OfficeType.City;
                        break;
                }

                break;
            case "COUNTY":
                officeType = OfficeType.County;
                break;
            case "SCHOOL":
                officeType = OfficeType.SchoolBoard;
                break;
            case "JUDICIAL":
                // Need to branch the office Ks here.
                switch (district.subtype.ToUpper())
                {
                    case "FEDERAL":
                        officeType = OfficeType.JudicialFederal;
                        break;
                    case "STATE":
                        officeType = OfficeType.JudicialState;
                        break;
                    default:
                        officeType = OfficeType.Other_Court;
                        break;
                }

                break;
        }

        return officeType;
    }

    /// <summary>
    /// Exception type meant for Cicero errors that are not to be shown to users.
    /// </summary>
    public class CiceroDoNotTellUserException : Exception
    {
        public CiceroDoNotTellUserException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
