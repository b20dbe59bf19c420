// Part of the stand-in server: the geocoding and district services the library calls, which these
// machines can't reach: the US Census geocoder (census/geocoder/geographies/onelineaddress), Cicero
// (cicero/legislative_district, nonlegislative_district, official, election_event, coverage), Google
// geocoding (google/maps/api/geocode/json) and Radar (radar/v1/search/autocomplete,
// addresses/validate, geocode/forward, geocode/ip). Nothing here knows real places: each reply is
// computed from the request, from the address line read by AddressText, the position it computes for
// it (whose latitude band carries the state), and districts named from the state with numbers derived
// from that position. What can't be read gets the error or empty reply that service gives (for Cicero,
// the "not found" texts its callers look for). Names are written exactly as each service spells them.
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace PRIVEMEX.Stubs;

public static class GeoServices
{
    /// <summary>No naming policy: JSON names are the C# names as written here.</summary>
    private static readonly JsonSerializerOptions AsWritten = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void MapGeoServices(this IEndpointRouteBuilder app)
    {
        app.MapGet("/census/geocoder/geographies/onelineaddress", CensusGeographies);

        app.MapGet("/cicero/legislative_district", (HttpRequest r) => CiceroByPosition(r, "legislative"));
        app.MapGet("/cicero/nonlegislative_district", (HttpRequest r) => CiceroByPosition(r, "nonlegislative"));
        app.MapGet("/cicero/official", (HttpRequest r) => CiceroByPosition(r, "official"));
        app.MapGet("/cicero/election_event", CiceroElectionEvents);
        app.MapGet("/cicero/coverage", CiceroCoverage);

        app.MapGet("/google/maps/api/geocode/json", GoogleGeocode);

        app.MapGet("/radar/v1/search/autocomplete", RadarAutocomplete);
        app.MapGet("/radar/v1/addresses/validate", RadarValidate);
        app.MapGet("/radar/v1/geocode/forward", RadarForward);
        app.MapGet("/radar/v1/geocode/ip", RadarIp);
    }

    private static IResult Json(object value, int status = 200) => Results.Json(value, AsWritten, statusCode: status);

    private static string? Q(HttpRequest request, string name) => request.Query[name].FirstOrDefault();

    private static string Deg(double value) => value.ToString("+0.0000000;-0.0000000", Invariant);

    // ---------------------------------------------------------------- Census geocoder

    private static readonly string[] StreetTypes = ["ST", "AVE", "RD", "BLVD", "DR", "LN", "WAY", "CT", "PL", "PKWY", "HWY", "CIR", "TRL", "TER"];

    private static IResult CensusGeographies(HttpRequest request)
    {
        var line = Q(request, "address") ?? "";
        // Any format other than json gets a 400 here, unlike the Census geocoder, which also
        // answers format=html with an HTML page.
        if (Q(request, "format") != "json") return Json(new { errors = new[] { "Only format=json is served here" }, status = "400" }, 400);
        if (Q(request, "benchmark") is not ("4" or "Public_AR_Current")) return Json(new { errors = new[] { "Invalid benchmark" }, status = "400" }, 400);
        if (Q(request, "vintage") is not ("4" or "Current_Current")) return Json(new { errors = new[] { "Invalid vintage" }, status = "400" }, 400);
        if (string.IsNullOrWhiteSpace(line)) return Json(new { errors = new[] { "Address cannot be empty and cannot exceed 100 characters" }, status = "400" }, 400);

        var address = AddressText.Parse(line);
        var layers = (Q(request, "layers") ?? "all").Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
        var matches = address is null ? new List<object>() : [CensusMatch(address, layers)];
        return Json(new
        {
            result = new
            {
                input = new
                {
                    address = new { address = line },
                    benchmark = new { isDefault = true, id = "4", benchmarkName = "Public_AR_Current", benchmarkDescription = "Public Address Ranges - Current Benchmark" },
                    vintage = new { isDefault = true, id = "4", vintageName = "Current_Current", vintageDescription = "Current Vintage - Current Benchmark" }
                },
                addressMatches = matches
            }
        });
    }

    private static object CensusMatch(AddressText address, string[] layers)
    {
        var state = address.UsState;
        double lat = address.Latitude, lon = address.Longitude;
        var cityHash = AddressText.Hash(address.City.ToUpperInvariant() + state.Code);
        var county = (1 + 2 * (cityHash % 250)).ToString("000");
        var place = (1000 + cityHash % 90000).ToString("00000");
        var school = (10000 + cityHash / 7 % 89999).ToString("00000");
        int cd = address.District(36), sldu = address.District(31), sldl = address.District(150);

        Dictionary<string, object?> Layer(string geoid, string baseName, string name, string mtfcc, params (string Key, object Value)[] own)
        {
            var layer = new Dictionary<string, object?>
            {
                ["GEOID"] = geoid, ["BASENAME"] = baseName, ["NAME"] = name, ["STATE"] = state.Fips,
                ["CENTLAT"] = Deg(lat), ["CENTLON"] = Deg(lon), ["INTPTLAT"] = Deg(lat), ["INTPTLON"] = Deg(lon),
                ["AREALAND"] = 1_000_000 + AddressText.Hash(geoid) % 900_000_000, ["AREAWATER"] = AddressText.Hash(geoid) % 5_000_000,
                ["MTFCC"] = mtfcc, ["OBJECTID"] = AddressText.Hash(mtfcc + geoid) % 100_000, ["FUNCSTAT"] = "A",
                ["OID"] = (AddressText.Hash(geoid) * 1000).ToString(Invariant)
            };
            foreach (var (key, value) in own) layer[key] = value;
            return layer;
        }

        var all = new Dictionary<string, object>
        {
            ["States"] = new[] { Layer(state.Fips, state.Name, state.Name, "G4000", ("STUSAB", state.Code), ("REGION", "0"), ("DIVISION", "0")) },
            ["Counties"] = new[] { Layer(state.Fips + county, address.City, address.County, "G4020", ("COUNTY", county), ("LSADC", "06")) },
            ["Incorporated Places"] = new[] { Layer(state.Fips + place, address.City, address.City + " city", "G4110", ("PLACE", place), ("PLACECC", "C1"), ("PLACENS", "0" + place + "00"), ("LSADC", "25")) },
            ["Unified School Districts"] = new[] { Layer(state.Fips + school, address.City + " Unified School District", address.City + " Unified School District", "G5420", ("LOGRADE", "PK"), ("HIGRADE", "12")) },
            ["118th Congressional Districts"] = new[] { Layer(state.Fips + cd.ToString("00"), cd.ToString(Invariant), $"{state.Code} Congressional District {cd}", "G5200", ("CDSESSN", "118"), ("CD118", cd.ToString("00"))) },
            ["2022 State Legislative Districts - Upper"] = new[] { Layer(state.Fips + sldu.ToString("000"), sldu.ToString(Invariant), $"{state.Code} State Senate District {sldu}", "G5210", ("SLDU", sldu.ToString("000"))) },
            ["2022 State Legislative Districts - Lower"] = new[] { Layer(state.Fips + sldl.ToString("000"), sldl.ToString(Invariant), $"{state.Code} State House District {sldl}", "G5220", ("SLDL", sldl.ToString("000"))) },
        };
        var geographies = layers.Contains("all", StringComparer.OrdinalIgnoreCase)
            ? all
            : all.Where(l => layers.Contains(l.Key, StringComparer.OrdinalIgnoreCase)).ToDictionary();

        var words = address.StreetName.ToUpperInvariant().Split(' ');
        var suffixType = words.Length > 1 && StreetTypes.Contains(words[^1]) ? words[^1] : "";
        var number = int.TryParse(address.HouseNumber, out var n) ? n : 0;
        return new
        {
            tigerLine = new { side = number % 2 == 0 ? "R" : "L", tigerLineId = (100_000_000 + AddressText.Hash(address.StreetName.ToUpperInvariant() + state.Code) % 800_000_000).ToString(Invariant) },
            geographies,
            coordinates = new { x = lon, y = lat },
            addressComponents = new
            {
                zip = address.Zip, streetName = suffixType == "" ? string.Join(' ', words) : string.Join(' ', words[..^1]),
                preType = "", city = address.City.ToUpperInvariant(), preDirection = "", suffixDirection = "",
                fromAddress = (number - number % 100).ToString(Invariant), state = state.Code,
                suffixType, toAddress = (number - number % 100 + 98 + number % 2).ToString(Invariant), suffixQualifier = "", preQualifier = ""
            },
            matchedAddress = $"{address.StreetLine.ToUpperInvariant()}, {address.City.ToUpperInvariant()}, {state.Code}, {address.Zip}"
        };
    }

    // ---------------------------------------------------------------- Cicero

    private static IResult CiceroReply(object? results, string[]? errors = null, int status = 200) =>
        Json(new { response = new { errors = errors ?? [], messages = Array.Empty<string>(), results = results ?? new { } } }, status);

    private static int CiceroMax(HttpRequest request) => int.TryParse(Q(request, "max"), out var max) && max > 0 ? max : 40;

    /// <summary>
    /// The three position lookups. The state is read back from the position; a position outside
    /// every state's band finds nothing, answered with the not-found text each caller checks for.
    /// </summary>
    private static IResult CiceroByPosition(HttpRequest request, string call)
    {
        // Any non-empty key passes this check, and the same holds for the election event and
        // coverage calls, whereas Cicero itself refuses a key that does not belong to an account.
        if (string.IsNullOrEmpty(Q(request, "key"))) return CiceroReply(null, ["Invalid API key."], 401);
        if (!double.TryParse(Q(request, "lat"), NumberStyles.Float, Invariant, out var lat) || !double.TryParse(Q(request, "lon"), NumberStyles.Float, Invariant, out var lon))
            return CiceroReply(null, ["Both lat and lon must be given as numbers."], 400);
        var validOn = DateTime.TryParseExact(Q(request, "valid_on"), "yyyy-MM-dd", Invariant, DateTimeStyles.None, out var on) ? on : DateTime.Today;
        var type = Q(request, "type");
        if (call == "nonlegislative" && type is not null && !type.Equals("SCHOOL", StringComparison.OrdinalIgnoreCase) && !type.Equals("JUDICIAL", StringComparison.OrdinalIgnoreCase))
            return CiceroReply(null, [$"Invalid district type: {type}"], 400);

        var state = AddressText.StateAt(lat, lon);
        if (state is null)
            return CiceroReply(null, [call == "legislative" ? $"No cicero results found for lat {lat}, lon {lon}." : $"No geocoding results found for lat {lat}, lon {lon}."]);

        var max = CiceroMax(request);
        return call switch
        {
            "legislative" => CiceroReply(new { districts = LegislativeDistricts(state, lat, lon, validOn).Take(max) }),
            "nonlegislative" => CiceroReply(new { districts = NonLegislativeDistricts(state, lat, lon, validOn, type).Take(max) }),
            _ => CiceroReply(new { officials = LegislativeDistricts(state, lat, lon, validOn).Select(d => Official(d, state)).Take(max) }),
        };
    }

    private record CiceroDistrict(string district_type, string subtype, string district_id, string label, string state, string? city,
        string country, string ocd_id, string valid_from, string? valid_to, string last_update_date, int num_officials, int id, int sk, object data);

    private static CiceroDistrict District(UsState state, DateTime validOn, string type, string subtype, string id, string label, string ocdTail)
    {
        var ocd = $"ocd-division/country:us/state:{state.Code.ToLowerInvariant()}{ocdTail}";
        // Districts drawn after the 2020 census are valid from 2022; an earlier date gets the
        // previous plan's districts, numbered alike.
        var (from, to) = validOn.Year >= 2022 ? ("2022-01-01 00:00:00", (string?)null) : ("2012-01-01 00:00:00", "2021-12-31 23:59:59");
        var key = (int)(AddressText.Hash(ocd + from) % 900_000 + 100_000);
        return new CiceroDistrict(type, subtype, id, label, state.Code, null, "US", ocd, from, to, "2024-01-15 00:00:00", 1, key, key + 1, new { });
    }

    private static List<CiceroDistrict> LegislativeDistricts(UsState state, double lat, double lon, DateTime validOn)
    {
        int cd = AddressText.DistrictAt(lat, lon, 36), sldu = AddressText.DistrictAt(lat, lon, 31), sldl = AddressText.DistrictAt(lat, lon, 150);
        return
        [
            District(state, validOn, "NATIONAL_UPPER", "UPPER", state.Code, $"{state.Code} United States Senate", ""),
            District(state, validOn, "NATIONAL_LOWER", "LOWER", cd.ToString(Invariant), $"{state.Code} Congressional District {cd}", $"/cd:{cd}"),
            District(state, validOn, "STATE_UPPER", "UPPER", sldu.ToString(Invariant), $"{state.Code} State Senate District {sldu}", $"/sldu:{sldu}"),
            District(state, validOn, "STATE_LOWER", "LOWER", sldl.ToString(Invariant), $"{state.Code} State House District {sldl}", $"/sldl:{sldl}"),
        ];
    }

    private static List<CiceroDistrict> NonLegislativeDistricts(UsState state, double lat, double lon, DateTime validOn, string? type)
    {
        int school = AddressText.DistrictAt(lat, lon, 60), court = AddressText.DistrictAt(lat, lon, 14);
        var districts = new List<CiceroDistrict>();
        if (type is null || type.Equals("SCHOOL", StringComparison.OrdinalIgnoreCase))
            districts.Add(District(state, validOn, "SCHOOL", "SCHOOL", school.ToString(Invariant), $"{state.Code} School District {school}",
                $"/school_region:{school}/school_district:district_{school}_isd"));
        if (type is null || type.Equals("JUDICIAL", StringComparison.OrdinalIgnoreCase))
            districts.Add(District(state, validOn, "JUDICIAL", "STATE", court.ToString(Invariant), $"{state.Code} Court of Appeals District {court}",
                $"/court_of_appeals:{court}"));
        return districts;
    }

    private static object Official(CiceroDistrict district, UsState state)
    {
        var (title, chamber, government) = district.district_type switch
        {
            "NATIONAL_UPPER" => ("Senator", "Senate", "United States"),
            "NATIONAL_LOWER" => ("Representative", "House of Representatives", "United States"),
            "STATE_UPPER" => ("State Senator", "Senate", state.Name),
            _ => ("State Representative", "House of Representatives", state.Name),
        };
        var country = new
        {
            id = 1, sk = 1, version = 1, status = "ACTIVE", name_short = "United States", name_long = "United States of America", name_short_iso = "UNITED STATES",
            name_short_local = "United States", name_long_local = "United States of America", name_short_un = "United States of America", gmi_3 = "USA",
            iso_2 = "US", iso_3 = "USA", iso_3_numeric = 840, fips = "US", valid_from = "1776-07-04 00:00:00", valid_to = (string?)null, last_update_date = "2024-01-15 00:00:00"
        };
        return new
        {
            id = district.id + 7, sk = district.sk + 7, first_name = "Member", middle_initial = (string?)null, last_name = district.label, name_suffix = (string?)null,
            nickname = (string?)null, salutation = title, party = "", photo_origin_url = "", web_form_url = "",
            initial_term_start_date = district.valid_from, current_term_start_date = district.valid_from, term_end_date = (string?)null,
            valid_from = district.valid_from, valid_to = district.valid_to, last_update_date = district.last_update_date,
            addresses = new[]
            {
                new { address_1 = $"{district.district_id} Capitol Ave", address_2 = (string?)null, address_3 = (string?)null, city = "Capitol", state = state.Code,
                    postal_code = "", county = (string?)null, phone_1 = (string?)null, phone_2 = (string?)null, fax_1 = (string?)null, fax_2 = (string?)null }
            },
            urls = Array.Empty<string>(), notes = Array.Empty<string>(), identifiers = Array.Empty<object>(), committees = Array.Empty<object>(), email_addresses = Array.Empty<object>(),
            office = new
            {
                id = district.id + 3, sk = district.sk + 3, title, district, representing_state = state.Code, representing_city = (string?)null, representing_country = country,
                notes = "", election_rules = "", valid_from = district.valid_from, valid_to = district.valid_to, last_update_date = district.last_update_date,
                chamber = new
                {
                    id = (int)(AddressText.Hash(government + chamber) % 10_000), name = chamber, name_formal = $"{government} {chamber}", name_native_language = "",
                    type = district.subtype, official_count = 1, is_chamber_complete = true, has_geographic_representation = true,
                    term_length = "", term_limit = "", election_frequency = "", election_rules = "", vacancy_rules = "", redistricting_rules = "", inauguration_rules = "",
                    contact_email = "", contact_phone = "", url = "", remarks = "", notes = "", last_update_date = district.last_update_date, legislature_update_date = district.last_update_date,
                    government = new { name = government, type = district.district_type.StartsWith("NATIONAL") ? "NATIONAL" : "STATE", city = "", state = state.Code, notes = "", country }
                }
            }
        };
    }

    /// <summary>
    /// The general elections (first Tuesday after the first Monday of November, even years) whose
    /// date lies in the asked range, paged by offset and max.
    /// </summary>
    private static IResult CiceroElectionEvents(HttpRequest request)
    {
        if (string.IsNullOrEmpty(Q(request, "key"))) return CiceroReply(null, ["Invalid API key."], 401);
        static DateTime? Date(string? text) => DateTime.TryParseExact(text, "yyyy-MM-dd", Invariant, DateTimeStyles.None, out var d) ? d : null;
        var from = Date(Q(request, "election_expire_date_on_or_after")) ?? DateTime.Today;
        var before = Date(Q(request, "election_expire_date_before")) ?? from.AddYears(4);
        var offset = int.TryParse(Q(request, "offset"), out var o) && o > 0 ? o : 0;

        var events = new List<object>();
        for (var year = from.Year; year <= before.Year; year++)
        {
            var day = new DateTime(year, 11, 2);
            while (day.DayOfWeek != DayOfWeek.Tuesday) day = day.AddDays(1);
            if (year % 2 != 0 || day < from || day >= before) continue;
            events.Add(new
            {
                id = year * 10 + 1, sk = year * 10 + 2, label = $"{year} United States General Election", remarks = "", urls = Array.Empty<string>(),
                election_date_text = day.ToString("MMMM d, yyyy", Invariant), election_expire_date = day.ToString("yyyy-MM-dd", Invariant),
                is_approximate = false, is_local = false, is_state = true, is_national = true, is_by_election = false, is_referendum = false,
                is_primary_election = false, is_runoff_election = false, is_transnational = false,
                valid_from = $"{year - 1}-01-01 00:00:00", valid_to = (string?)null, last_update_date = $"{year - 1}-01-01 00:00:00",
                chambers = new[]
                {
                    new { id = 1, name = "House of Representatives", name_formal = "United States House of Representatives", name_native_language = "", type = "LOWER",
                        official_count = 435, term_length = "2 years", term_limit = "", election_frequency = "2 years", election_rules = "", vacancy_rules = "",
                        redistricting_rules = "", inauguration_rules = "", url = "", contact_phone = "", contact_email = "", remarks = "",
                        last_update_date = $"{year - 1}-01-01 00:00:00", legislature_update_date = $"{year - 1}-01-01 00:00:00",
                        government = new { name = "United States", type = "NATIONAL", city = "", state = "", country = new { id = 1, sk = 1, status = "ACTIVE", name_short = "United States", iso_2 = "US" } } }
                }
            });
        }
        var page = events.Skip(offset).Take(CiceroMax(request)).ToList();
        return CiceroReply(new { count = new { from = offset, to = offset + page.Count, total = events.Count }, election_events = page });
    }

    /// <summary>What this stand-in covers: the national chambers and each state's two chambers.</summary>
    private static IResult CiceroCoverage(HttpRequest request)
    {
        if (string.IsNullOrEmpty(Q(request, "key"))) return CiceroReply(null, ["Invalid API key."], 401);
        return CiceroReply(new
        {
            coverage = new[]
            {
                new
                {
                    name = "United States", chambers = new[] { "NATIONAL_UPPER", "NATIONAL_LOWER" },
                    admin1 = AddressText.States.Select(s => new { name = s.Name, chambers = new[] { "STATE_UPPER", "STATE_LOWER" }, localities = Array.Empty<object>() }),
                    nonLegislative = new { description = "School and judicial districts", types = new[] { "SCHOOL", "JUDICIAL" } }
                }
            }
        });
    }

    // ---------------------------------------------------------------- Google geocoding

    /// <summary>
    /// A match is partial, as Google marks it, when the ZIP is missing or the unit can't be placed
    /// (the unit is left out of the result).
    /// </summary>
    private static IResult GoogleGeocode(HttpRequest request)
    {
        // Any non-empty key is accepted here, whereas Google also answers REQUEST_DENIED when the
        // key it is given is not a valid one.
        if (string.IsNullOrEmpty(Q(request, "key")))
            return Json(new { error_message = "You must use an API key to authenticate each request to Google Maps Platform APIs.", results = Array.Empty<object>(), status = "REQUEST_DENIED" });
        var line = Q(request, "address");
        if (string.IsNullOrWhiteSpace(line))
            return Json(new { error_message = "Invalid request. Missing the 'address', 'components', 'latlng' or 'place_id' parameter.", results = Array.Empty<object>(), status = "INVALID_REQUEST" });
        var a = AddressText.Parse(line);
        if (a is null) return Json(new { results = Array.Empty<object>(), status = "ZERO_RESULTS" });

        var partial = a.Zip == "" || a.Unit is not null;
        var components = new List<object>
        {
            new { long_name = a.HouseNumber, short_name = a.HouseNumber, types = new[] { "street_number" } },
            new { long_name = a.StreetName, short_name = a.StreetName, types = new[] { "route" } },
            new { long_name = a.City, short_name = a.City, types = new[] { "locality", "political" } },
            new { long_name = a.County, short_name = a.County, types = new[] { "administrative_area_level_2", "political" } },
            new { long_name = a.UsState.Name, short_name = a.State, types = new[] { "administrative_area_level_1", "political" } },
            new { long_name = "United States", short_name = "US", types = new[] { "country", "political" } },
        };
        if (a.Zip != "") components.Add(new { long_name = a.Zip, short_name = a.Zip, types = new[] { "postal_code" } });

        double lat = a.Latitude, lng = a.Longitude;
        var result = new Dictionary<string, object>
        {
            ["address_components"] = components,
            ["formatted_address"] = $"{a.StreetLine}, {a.City}, {a.State}{(a.Zip == "" ? "," : " " + a.Zip + ",")} USA",
            ["geometry"] = new
            {
                location = new { lat, lng },
                location_type = partial ? "RANGE_INTERPOLATED" : "ROOFTOP",
                viewport = new { northeast = new { lat = lat + 0.0013, lng = lng + 0.0013 }, southwest = new { lat = lat - 0.0013, lng = lng - 0.0013 } }
            },
            ["place_id"] = "ChIJ" + AddressText.Hash(a.OneLine.ToUpperInvariant()).ToString("x", Invariant),
            ["types"] = new[] { "street_address" }
        };
        if (partial) result["partial_match"] = true;
        return Json(new { results = new[] { result }, status = "OK" });
    }

    // ---------------------------------------------------------------- Radar

    private static IResult RadarError(int code, string message, string? param = null) =>
        Json(new { meta = new { code, message, param } }, code);

    /// <summary>
    /// Only the presence of a non-blank Authorization header is checked, so any key value passes,
    /// whereas Radar answers 401 to a key it does not recognise.
    /// </summary>
    private static bool RadarAuthorized(HttpRequest request) => !string.IsNullOrWhiteSpace(request.Headers.Authorization);

    private static object RadarAddress(AddressText a, string confidence) => new
    {
        latitude = a.Latitude, longitude = a.Longitude,
        geometry = new { type = "Point", coordinates = new[] { a.Longitude, a.Latitude } },
        country = "United States", countryCode = "US", countryFlag = "🇺🇸", county = a.County, city = a.City,
        state = a.UsState.Name, stateCode = a.State, postalCode = a.Zip == "" ? null : a.Zip,
        number = a.HouseNumber, street = a.StreetName, unit = a.Unit, addressLabel = a.Street,
        formattedAddress = $"{a.Street}, {a.City}, {a.State}{(a.Zip == "" ? "" : " " + a.Zip)} USA",
        layer = "address", confidence
    };

    /// <summary>Suggests the address the query spells out (a ZIP may be missing), or nothing.</summary>
    private static IResult RadarAutocomplete(HttpRequest request)
    {
        if (!RadarAuthorized(request)) return RadarError(401, "Unauthorized");
        var query = Q(request, "query");
        if (string.IsNullOrWhiteSpace(query)) return RadarError(400, "Bad request (missing query)", "query");
        var limit = 10;
        if (Q(request, "limit") is { } l && (!int.TryParse(l, out limit) || limit < 1 || limit > 100)) return RadarError(400, "Bad request (invalid limit)", "limit");
        var countryCode = Q(request, "countryCode");
        var a = AddressText.Parse(query);
        // At most one suggestion is ever returned, so the limit can only trim that single entry,
        // whereas Radar's autocomplete can offer several candidate addresses for a partial query.
        var addresses = a is null || countryCode is not (null or "US") ? [] : new[] { RadarAddress(a, a.Zip == "" ? "fallback" : "exact") };
        return Json(new { meta = new { code = 200 }, addresses = addresses.Take(limit) });
    }

    /// <summary>
    /// Radar answers a validation with one "address" and a "result" holding its verification
    /// status; the same address is also given as "addresses", the list RadarService reads this
    /// reply into.
    /// </summary>
    private static IResult RadarValidate(HttpRequest request)
    {
        if (!RadarAuthorized(request)) return RadarError(401, "Unauthorized");
        string? city = Q(request, "city"), stateCode = Q(request, "stateCode"), postalCode = Q(request, "postalCode");
        if (string.IsNullOrWhiteSpace(city) || string.IsNullOrWhiteSpace(stateCode) || string.IsNullOrWhiteSpace(postalCode))
            return RadarError(400, "Bad request (city, stateCode and postalCode are required)");
        var unit = Q(request, "unit");
        var street = Q(request, "addressLabel") ?? $"{Q(request, "number")} {Q(request, "street")}".Trim() + (string.IsNullOrEmpty(unit) ? "" : " Unit " + unit);
        var a = Q(request, "countryCode") is null or "US" ? AddressText.Parse($"{street}, {city}, {stateCode} {postalCode}") : null;
        var address = a is null || a.Zip == "" ? null : RadarAddress(a, "exact");
        return Json(new
        {
            meta = new { code = 200 },
            address,
            addresses = address is null ? [] : new[] { address },
            result = new { verificationStatus = address is null ? "unverified" : "verified" }
        });
    }

    /// <summary>Geocodes the address the query spells out; without a ZIP the match is a fallback.</summary>
    private static IResult RadarForward(HttpRequest request)
    {
        if (!RadarAuthorized(request)) return RadarError(401, "Unauthorized");
        var query = Q(request, "query");
        if (string.IsNullOrWhiteSpace(query)) return RadarError(400, "Bad request (missing query)", "query");
        var a = AddressText.Parse(query);
        return Json(new { meta = new { code = 200 }, addresses = a is null ? [] : new[] { RadarAddress(a, a.Zip == "" ? "fallback" : "exact") } });
    }

    /// <summary>Places the caller's IP in a state and a position inside that state's band.</summary>
    private static IResult RadarIp(HttpContext context)
    {
        if (!RadarAuthorized(context.Request)) return RadarError(401, "Unauthorized");
        var ip = context.Connection.RemoteIpAddress is { } remote ? (remote.IsIPv4MappedToIPv6 ? remote.MapToIPv4() : remote).ToString() : "";
        // Radar itself locates an IP address through geolocation data and can fill in a city and
        // postal code. Here the state comes from a hash of the address text, and the city and
        // postal code are always null.
        var hash = AddressText.Hash(ip);
        var state = AddressText.States[hash % AddressText.States.Length];
        var (latitude, longitude) = AddressText.PointIn(state, hash);
        return Json(new
        {
            meta = new { code = 200 },
            ip,
            address = new { latitude, longitude, country = "United States", countryCode = "US", countryFlag = "🇺🇸", state = state.Name, stateCode = state.Code, city = (string?)null, postalCode = (string?)null },
            proxy = false
        });
    }
}
