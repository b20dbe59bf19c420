/*
 * Looks up an address with the census geocoder and turns the first match's geographies into
 * VotingDistrictModel records. The async GetVotingDistricts fetches the raw JSON through
 * GetDataAsync and hands it to the string overload. That overload can also be called on its own
 * with JSON saved earlier. Each record takes its state abbreviation from the first state entry.
 * Its district value is the layer's BaseName after VotingDistrictNameTrim removes the suffixes
 * that the lookup service lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Services;

namespace PRIVEMEX.Libs.Census
{
    public class CensusService : ICensusService
    {
            private readonly AutoMapper.IMapper _mapper;
            /// <summary>
            /// Supplies VotingDistrictSuffixs, which every VotingDistrictNameTrim call reads again.
            /// </summary>
            private readonly ILookupService _lookupService;

            public CensusService(ILookupService lookupService, AutoMapper.IMapper mapper)
            {
                    _lookupService = lookupService;
                    _mapper = mapper;
            }

            /// <summary>
            /// Benchmark and vintage default to "4" and go into the query without encoding. Request
            /// failures from GetDataAsync propagate out of this method before any parsing happens.
            /// </summary>
            public async Task<List<VotingDistrictModel>> GetVotingDistricts(string address, string benchmark = "4", string vintage = "4")
            {
                    string json = await GetDataAsync(address, benchmark, vintage);
                    return GetVotingDistricts(json);
            }

            /// <summary>
            /// Creates and disposes a new HttpClient on each call and returns the body text
            /// unparsed. GetStringAsync throws HttpRequestException when the response status is not
            /// a success code.
            /// </summary>
            public async Task<string> GetDataAsync(string address, string benchmark = "4", string vintage = "4")
            {
                    using var httpClient = new HttpClient();

                    httpClient.DefaultRequestHeaders.Add("User-Agent", "tordeVik");

                    // get all
                    string layers = "all";

                    // Percent-encodes the address so that spaces, commas and ampersands cannot
                    // split the query. For "1 Main St" the value becomes "1%20Main%20St".
                    address = System.Text.Encodings.Web.UrlEncoder.Default.Encode(address);

                    // The Replace chain binds to the path literal before + joins it to the base
                    // URL, so a base taken from CENSUS_BASE_URL must end with a slash. With the
                    // defaults and the example above, the path reads
                    // ...onelineaddress?address=1%20Main%20St&benchmark=4&vintage=4&layers=all&format=json.
                    var response = await httpClient.GetStringAsync((Environment.GetEnvironmentVariable("CENSUS_BASE_URL") ?? "https://geocoding.geo.census.gov/") + "geocoder/geographies/onelineaddress?address={0}&benchmark={1}&vintage={2}&layers={3}&format=json".Replace("{0}", address).Replace("{1}", benchmark).Replace("{2}", vintage).Replace("{3}", layers));

                    return response;
            }

            /// <summary>
            /// Expects the parsed JSON to have a result with an addressMatches array. When a match
            /// exists, it also expects a non-empty States list, because these values are
            /// dereferenced without null checks.
            /// </summary>
            public List<VotingDistrictModel> GetVotingDistricts(string json)
            {
                    var records = new List<VotingDistrictModel>();

                    // DeserializeObject returns null for the JSON text "null", and in that case
                    // the method returns the empty list.
                    var result = Newtonsoft.Json.JsonConvert.DeserializeObject<CensusData>(json);
                    if (result != null)
                    {
                            // Only the first address match is used; when there is no match,
                            // geographies is null and no records are added.
                            var geographies = result.Result.AddressMatches.FirstOrDefault()?.Geographies;
                            if (geographies != null)
                            {
                                    // State
                                    var state = geographies.States.FirstOrDefault();

                                    // Counties
                                    if (geographies.Counties != null && geographies.Counties.Count > 0)
                                    {
                                            // The Count check above guarantees an entry to read;
                                            // any further counties are ignored.
                                            var county = geographies.Counties.FirstOrDefault();

                                            records.Add(
                                            new VotingDistrictModel
                                            {
                                                    StateK = state.Abbreviation,
                                                    OfficeTypeK = OfficeType.County,
                                                    DistrictValue = VotingDistrictNameTrim(county.BaseName),
                                                    DistrictName = county.Name,
                                                    SourceName = "Census"
                                            });

                                            // The second record repeats the county values under
                                            // JudicialCounty, so one county yields two records.
                                            records.Add(
                                            new VotingDistrictModel
                                            {
                                                    StateK = state.Abbreviation,
                                                    OfficeTypeK = OfficeType.JudicialCounty,
                                                    DistrictValue = VotingDistrictNameTrim(county.BaseName),
                                                    DistrictName = county.Name,
                                                    SourceName = "Census"
                                            });
                                    }

                                    // Incoporated Places
                                    if (geographies.IncorporatedPlaces != null && geographies.IncorporatedPlaces.Count > 0)
                                    {
                                            // Only the first incorporated place counts, and it
                                            // produces a City record and a JudicialCity record.
                                            var incorporatedPlace = geographies.IncorporatedPlaces.FirstOrDefault();

                                            records.Add(
                                            new VotingDistrictModel
                                            {
                                                    StateK = state.Abbreviation,
                                                    OfficeTypeK = OfficeType.City,
                                                    DistrictValue = VotingDistrictNameTrim(incorporatedPlace.BaseName),
                                                    DistrictName = incorporatedPlace.Name,
                                                    SourceName = "Census"
                                            });

                                            records.Add(
                                            new VotingDistrictModel
                                            {
                                                    StateK = state.Abbreviation,
                                                    OfficeTypeK = OfficeType.JudicialCity,
                                                    DistrictValue = VotingDistrictNameTrim(incorporatedPlace.BaseName),
                                                    DistrictName = incorporatedPlace.Name,
                                                    SourceName = "Census"
                                            });
                                    }

                                    // Unified School Districts
                                    if (geographies.UnifiedSchoolDistricts != null && geographies.UnifiedSchoolDistricts.Count > 0)
                                    {
                                            var unifiedSchoolDistrict = geographies.UnifiedSchoolDistricts.FirstOrDefault();

                                            // A school district yields a single SchoolBoard record
                                            // with no judicial counterpart.
                                            records.Add(
                                            new VotingDistrictModel
                                            {
                                                    StateK = state.Abbreviation,
                                                    OfficeTypeK = OfficeType.SchoolBoard,
                                                    DistrictValue = VotingDistrictNameTrim(unifiedSchoolDistrict.BaseName),
                                                    DistrictName = unifiedSchoolDistrict.Name,
                                                    SourceName = "Census"
                                            });
                                    }
                            }
                    }
                    // Example: a match with a county, a place and a unified school district
                    // returns five records, in county, city, school order. A match with only a
                    // county returns two.
                    return records;
            }

            /// <summary>
            /// Removes each configured suffix text wherever it occurs, not only at the end, using a
            /// case-sensitive match. It then collapses double spaces in one pass and trims. For
            /// example, with a suffix "County", "Travis County" becomes "Travis " and then
            /// "Travis".
            /// </summary>
            public string VotingDistrictNameTrim(string value)
            {
                    if (value.IsNullOrEmpty()) return value;

                    var results = value;
                    // Removal runs by ProcessOrder and then by Text. The order matters because
                    // removing an earlier suffix can change what a later one matches inside the
                    // same string.
                    foreach (var suffix in _lookupService.VotingDistrictSuffixs.OrderBy(x => x.ProcessOrder).ThenBy(x => x.Text))
                    {
                            results = results.Replace(suffix.Text, "");
                    }

                    // Replace makes a single pass, so four spaces in a row shrink to two, not one.
                    return results.Replace("  ", " ").Trim();
            }
    }
}
