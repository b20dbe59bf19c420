using Microsoft.Extensions.Logging;
using System.Linq.Expressions;
using PRIVEMEX.Data.Db.VgCache;
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Data.Models.VgHistory;
using PRIVEMEX.Data.Repositories.VgCache;
using PRIVEMEX.Libs.Census;
using PRIVEMEX.Libs.Cicero;
using AutoMapper;
using PRIVEMEX.Data.Models;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Libs.VotingDistricts
{
    /// <summary>
    /// Input for a district lookup. The Address string is also the cache key, so the same place
    /// written two ways is cached twice.
    /// </summary>
    public class VotingDistrictRequestModel
    {
        // NOTE: So, this "Address" could be
        // * An address provided by the user
        // * An address returned from EditorBase.LookupAddress
        // * A cached normalized address (geocoded) such as the NormalizedAddressModel.NormalizedAddress
        public string? Address { get; set; }

        public string? StateK { get; set; }

        // We need this so we can get the districts in Cicero
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }

        // What date do we anticipate using for an election or whatever other date
        // that we need districts for. 
        public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// ClearCache is never read by VotingDistrictService, so setting it does not bypass the
        /// cache.
        /// </summary>
        public bool ClearCache { get; set; }

        public int? VoterK { get; set; }
    }
    /// <summary>
    /// Resolves districts for an address by merging fixed national and state districts with cached
    /// or freshly fetched Census and Cicero results. Fresh results are cached per address and year.
    /// </summary>
    public class VotingDistrictService : IVotingDistrictService
    {
        private readonly ICensusService _censusService;
        private readonly PriveMexCacheRepository _vgCacheRepository;

        private readonly IMapper _mapper;
        private readonly ILogger _logger;

        public VotingDistrictService(ICensusService censusService, PriveMexCacheRepository vgCacheRepository, IMapper mapper, ILogger<VotingDistrictService> logger)
        {
            _censusService = censusService;
            _vgCacheRepository = vgCacheRepository;
            _mapper = mapper;
            _logger = logger;

        }

        /// <summary>
        /// Given a VoterT, try to determine the districts for this voter and the given effective date  
        /// </summary>
        /// <param name="voterT"></param>
        /// <param name="stateK"></param>
        /// <param name="effectiveDate"></param>
        /// <returns></returns>
        public async Task<List<VotingDistrictModel>> GetDistricts(VoterT voterT, string stateK, DateTime effectiveDate)
        {
            // VERY IMPORTANT that we map these and send as POCO classes so that EF does not get 
            // bogged down dealing with any related classes which become exponentially large.  Don't forget
            // one voter can have up to 50 voteHistory records.  
            VoterModel voter = _mapper.Map<VoterModel>(voterT);

            return await GetDistricts(voter, stateK, effectiveDate);
        }

        /// <summary>
        /// Given a Voter, try to determine the districts for this voter and the given election date  
        /// </summary>
        /// <param name="voter"></param>
        /// <param name="stateK"></param>
        /// <param name="effectiveDate"></param>
        /// <returns></returns>
        public async Task<List<VotingDistrictModel>> GetDistricts(VoterModel voter, string stateK, DateTime effectiveDate)
        {
            // VoterK is not set, and the voter's matched address becomes the cache key.
            VotingDistrictRequestModel request = new() {
                Address = voter.mrMatchedAddr,
                StateK = stateK,
                EffectiveDate = effectiveDate,
                Latitude = voter.mrLat,
                Longitude = voter.mrLon
            };

            return await GetDistricts(request);
        }

        public async Task<List<VotingDistrictModel>> GetDistricts(NormalizedAddressModel normalizedAddress, DateTime effectiveDate)
        {
            ArgumentNullException.ThrowIfNull(normalizedAddress);

            _logger.LogDebug("VotingDistrictService:GetDistrict(NormalizedAddressModel {@NormalizedAddress}, DateTime {EffectiveDate})", normalizedAddress, effectiveDate);
            VotingDistrictRequestModel request = new()
            {
                Address = normalizedAddress.NormalizedAddress,
                StateK = normalizedAddress.State,
                EffectiveDate = effectiveDate,
                Latitude = normalizedAddress.Lat.ToDecimal(0),
                Longitude = normalizedAddress.Long.ToDecimal()

            };

            return await GetDistricts(request);
        }

        public async Task<List<VotingDistrictModel>> GetDistricts(VotingDistrictRequestModel request)
        {
            ArgumentNullException.ThrowIfNull(request);

            List<VotingDistrictModel> rtn = new List<VotingDistrictModel>();

            // Before we query District which are unlikely to change, lets queue up stuff that is likely to change and has
            // odd things, like officials incumbent in offices for the state.  So these districts are things such as President
            // of the US, and US Senator.  We use the stateK parm to find these offices and store the district as the two-letter
            // state abbreviation like CA.  

            List<VotingDistrictModel> priveMexDistricts = GetCommonDistricts(request);

            // First, get cached data for the year of the effective date.
            List<VotingDistrictModel> cachedDistricts = await GetCachedDistricts(request.Address, request.EffectiveDate);

            // Any cached row for this address and year counts as a hit, so a partial cache is
            // never topped up from Census or Cicero.
            if (cachedDistricts.Count() > 0)
            {
                _logger.LogDebug("VotingDistrictService:GetDistrict(VotingDistrictRequestModel):Using Cached Districts");
                // The comparer decides which entries count as duplicates. With the common
                // districts listed first, an equal cached row is dropped in favour of the fresh
                // common entry.
                rtn = priveMexDistricts.Union(cachedDistricts, new VotingDistrictComparer()).ToList();
            }
            else
            {
                _logger.LogDebug("VotingDistrictService:GetDistrict(VotingDistrictRequestModel):NOT using Cached Districts");
                List<VotingDistrictModel> districtsCensus = new List<VotingDistrictModel>();
                // Census and Cicero failures are logged and swallowed. If either fails, the
                // districts found are returned but not cached, so the next call fetches again.
                bool fetchFailed = false;
                try
                {
                    districtsCensus = await _censusService.GetVotingDistricts(request.Address,
                        CensusBenchmarkEnum.Public_AR_Current.ToString(),
                        CensusVintageEnum.Current_Current.ToString());
                }
                catch (Exception ex)
                {
                    Log.SimpleError(ex);
                    fetchFailed = true;
                }

                // Get voting districts from Cicero
                List<VotingDistrictModel> districtsCiceroVd = new List<VotingDistrictModel>();
                try
                {
                    List<CiceroDistrict> ciceroDistricts = GetCiceroData(request);
                    if (ciceroDistricts != null)
                    {
                        districtsCiceroVd = MapCiceroDistrictToVotingDistrict(ciceroDistricts);
                    }
                }
                catch (Exception ex)
                {
                    Log.SimpleError(ex);
                    fetchFailed = true;
                }

                // Combine districts
                var combinedDistricts = priveMexDistricts.Union(districtsCensus.Union(districtsCiceroVd, new VotingDistrictComparer()), new VotingDistrictComparer()).ToList();
                rtn = combinedDistricts.Distinct(new VotingDistrictComparer()).ToList();

                // The cache is keyed by the year of the effective date as a string, for example
                // 2024-11-05 becomes "2024". GetCachedDistricts must build the same key or it
                // never finds these rows.
                if (!fetchFailed)
                    await CacheDistricts(request.Address, request.EffectiveDate.Year.ToString(), rtn);
            }


            return rtn;
        }

        /// <summary>
        /// Some districts are common/state-wide so we just assume that they are true and set 
        /// those districts.  These are things like statewide judicial elections, ballot measures, 
        /// and US Senate/President.  
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private List<VotingDistrictModel> GetCommonDistricts(VotingDistrictRequestModel request)
        {
            // NOTE: It appears that we don't have any INCUMBENTS in these districts
            // so when setting the BallotItems we'll need to apply these directly into the BallotItem
            // and we won't have a way of going to voters who live in the district (because there is no such record)
            // So use module VotingRecordsCountyGovernmentOfficial.  
            List<VotingDistrictModel> rtn = new()
            {
                new VotingDistrictModel
                {
                    // The national district has an empty StateK so it is not tied to any single
                    // state.
                    StateK = "",
                    OfficeTypeK = OfficeType.PresVP,
                    DistrictValue = "USA",
                    DistrictName = "President/VP of the United States",
                    SourceName = "priveMex"
                },
            };

            // if there is a stateK, then add these items as they are specific
            // to a particular state....
            if (!request.StateK.IsNullOrEmpty())
            {
                // The four state-wide entries below are added only when StateK is present. Without
                // it, only the President/VP district is returned.
                rtn.Add(new VotingDistrictModel
                {
                    StateK = request.StateK,
                    OfficeTypeK = OfficeType.UsSenate,
                    DistrictValue = request.StateK,
                    DistrictName = $"{request.StateK}",
                    SourceName = "priveMex"
                });

                // The same U.S. Senate district as the entry above, so the comparer keeps only one
                // of the two.
                rtn.Add(new VotingDistrictModel
                {
                    StateK = request.StateK,
                    OfficeTypeK = OfficeType.UsSenate,
                    DistrictValue = request.StateK,
                    DistrictName = "U.S. Senator",
                    SourceName = "priveMex"
                });

                rtn.Add(new VotingDistrictModel
                {
                    StateK = request.StateK,
                    OfficeTypeK = OfficeType.JudicialStatewide,
                    DistrictValue = request.StateK,
                    DistrictName = "Judicial Statewide",
                    SourceName = "priveMex"
                });


                rtn.Add(new VotingDistrictModel
                {
                    StateK = request.StateK,
                    OfficeTypeK = OfficeType.Proposition,
                    DistrictValue = request.StateK,
                    DistrictName = "Ballot Measure Statewide",
                    SourceName = "priveMex"
                });
            }

            return rtn;
        }

        /// <summary>
        /// A translation from an object of CiceroDistricts to VotingDistrictModel
        /// This is done to isolate the class (namespace) that we're using from the 
        /// APIs/class (namespace) so that if we change APIs there's a minimum amount 
        /// of intrusion upstream.  
        /// </summary>
        /// <param name="districts"></param>
        /// <returns></returns>
        public List<VotingDistrictModel> MapCiceroDistrictToVotingDistrict(List<CiceroDistrict> districts)
        {
            // The guard throws ArgumentNullException for a null list. An empty list returns an
            // empty result.
            if(districts == null)
            {
                ArgumentNullException.ThrowIfNull(districts);
            }

            List<VotingDistrictModel> rtn = new List<VotingDistrictModel>();
            foreach (var district in districts)
            {
                rtn.Add(MapCiceroDistrictToVotingDistrict(district));
            }

            return rtn;
        }

        /// <summary>
        /// A translation from a CiceroDistrict to VotingDistrictModel
        /// </summary>
        /// <param name="district"></param>
        /// <returns></returns>
        private VotingDistrictModel MapCiceroDistrictToVotingDistrict(CiceroDistrict district)
        {
            // OfficeTypeK picks which Cicero field becomes DistrictValue, so the same office type
            // from any source must produce the same value for dedup to work.
            VotingDistrictModel rtn = new()
            {
                StateK = district.state,
                OfficeTypeK = Cicero.Cicero.LookupOfficeTypeForCiceroDistrict(district),
                DistrictName = district.label,
                SourceName = "Cicero"
            };

            switch (rtn.OfficeTypeK)
            {
                case OfficeType.PresVP:
                    rtn.DistrictValue = "USA";
                    break;

                case OfficeType.JudicialStatewide:
                case OfficeType.Proposition:
                case OfficeType.UsSenate:
                    // State-wide types are keyed by the state abbreviation, the same as the common
                    // districts. This lets the comparer collapse them with those entries.
                    rtn.DistrictValue = district.state;
                    break;

                case OfficeType.CityCouncil:
                case OfficeType.City:
                case OfficeType.SchoolLocal:
                case OfficeType.Citywide:
                    rtn.DistrictValue = _censusService.VotingDistrictNameTrim(district.city);
                    break;
                case OfficeType.SchoolBoard:
                case OfficeType.CityCouncilArea:
                case OfficeType.CityArea:
                case OfficeType.CityCouncilSpheresOfInflu:
                    // The value is the trimmed city name plus "-" plus the district id. A city "X"
                    // with id "3" gives "X-3".
                    rtn.DistrictValue = _censusService.VotingDistrictNameTrim(district.city) + "-" + district.district_id;
                    break;
                case OfficeType.AdministrativeArea:
                case OfficeType.FireDistrict:
                    rtn.DistrictValue = _censusService.VotingDistrictNameTrim(district.label);
                    break;

                case OfficeType.County:
                    rtn.DistrictValue = district.district_id;
                    break;
                case OfficeType.CountyProsecutor:
                    rtn.DistrictValue = district.district_id;
                    break;

                // Legislative districts are numbered within the state, e.g. "TX-5".
                case OfficeType.StateSenate:
                case OfficeType.StateHouse:
                case OfficeType.UsCongress:
                case OfficeType.Countywide:
                case OfficeType.Municipal:
                case OfficeType.Judgeship:
                case OfficeType.Note:
                default:
                    // All other districts, return the district_id
                    rtn.DistrictValue = district.district_id;
                    break;
            }

            return rtn;
        }

        /// <summary>
        /// Get all the districts stored in the cache for the given address and the year of the
        /// given effective date.  This version does not require a VoterT in the event the address
        /// does not match a voter.  
        /// </summary>
        /// <returns></returns>
        public async Task<List<VotingDistrictModel>> GetCachedDistricts(string address, DateTime effectiveDate)
        {
            // rtn is a list of findings to accumulate into a combined list at the end
            List<VotingDistrictModel> rtn = new List<VotingDistrictModel>();

            List<Expression<Func<CacheVotingDistrictT, bool>>> preds = new List<Expression<Func<CacheVotingDistrictT, bool>>>();
            preds.Add(x => x.SingleLineAddress == address && x.TimePeriod == effectiveDate.Year.ToString());

            List<CacheVotingDistrictModel> cachedVotingDistricts = (await _vgCacheRepository.GetAsync(preds)).ToList();
            foreach (CacheVotingDistrictModel cd in cachedVotingDistricts)
            {

                // SourceName is not stored in the cache, so cached districts come back with none
                // set.
                rtn.Add(new VotingDistrictModel
                {
                    StateK = cd.StateK,
                    OfficeTypeK = (OfficeType)cd.OfficeTypeK,
                    DistrictValue = cd.Value,
                    DistrictName = cd.Name,
                });
            }

            return rtn;
        }

        /// <summary>
        /// Given the address and the list of districts, cache the read back districts for the address...
        /// </summary>
        /// <param name="address"></param>
        /// <param name="timePeriod"></param>
        /// <param name="rtn"></param>
        /// <returns></returns>
        public async Task CacheDistricts(string address, string timePeriod, List<VotingDistrictModel> rtn)
        {
            // One timestamp is shared by every row written in this call.
            DateTime cachedDateTime = DateTime.UtcNow;
            foreach (var district in rtn)
            {

                var cacheVotingDistrict = new CacheVotingDistrictModel
                {
                    SingleLineAddress = address,
                    TimePeriod = timePeriod,
                    OfficeTypeK = (int)district.OfficeTypeK,
                    StateK = district.StateK,
                    Value = district.DistrictValue,
                    Name = district.DistrictName,
                    CacheDateTime = cachedDateTime
                };

                 // Rows are written one at a time, awaiting each before the next. A failure
                 // partway leaves a partial cache, and later reads will treat it as a full hit.
                 await _vgCacheRepository.UpsertAsync(cacheVotingDistrict);
            }
        }

        /// <summary>
        /// Get back Cicero data using a Voter
        /// </summary>
        /// <param name="voter"></param>
        /// <returns></returns>
        private List<CiceroDistrict> GetCiceroData(VoterModel voter, string stateK, DateTime effectiveDate)
        {
            List<CiceroDistrict> rtn = Cicero.Cicero.GetNonGeoCodedDistricts(
                new CiceroQuery(voter.mrLat ?? 0

                    , voter.mrLon ?? 0
                    , CiceroQuery.Api.Legislative_District,
                    String.Empty, voter.mrMatchedAddr, effectiveDate),
                    stateK, effectiveDate);

            // An empty result is turned into null. Callers must check for null rather than for
            // Count == 0.
            if(rtn == null || rtn.Count == 0)
            {
                return null;
            }
            else
            {
                return rtn;
            }

        }
        private List<CiceroDistrict> GetCiceroData(VotingDistrictRequestModel request)
        {
            List<CiceroDistrict> rtn = Cicero.Cicero.GetNonGeoCodedDistricts(
                new CiceroQuery(request.Latitude ?? 0

                    , request.Longitude ?? 0
                    , CiceroQuery.Api.Legislative_District,
                    String.Empty, request.Address, request.EffectiveDate),
                    request.StateK, request.EffectiveDate);

            if (rtn == null || rtn.Count == 0)
            {
                return null;
            }
            else
            {
                return rtn;
            }

        }

        /// <summary>
        /// Get back the judicial districts from Cicero using VoterT.  
        /// </summary>
        /// <param name="voterT"></param>
        /// <returns></returns>
        private List<CiceroDistrict> GetCiceroJudicialData(VoterT voterT, string stateK, DateTime effectiveDate)
        {
            List<CiceroDistrict> rtn = Cicero.Cicero.GetNonGeoCodedJudicialDistricts(
                new CiceroQuery(voterT.mrLat ?? 0

                    , voterT.mrLon ?? 0
                    , CiceroQuery.Api.Legislative_District,
                    "JUDICIAL", voterT.mrMatchedAddr, effectiveDate));

            return rtn;
        }
    }
}
