/*
 * Turns free-form address text into a NormalizedAddressModel and converts between US state names
 * and abbreviations. GetNormalizedAddress tries the cache first, then GoogleGeocode, then
 * _radarService when Google gives nothing or only a partial match, and writes any full match back
 * through CacheAddressInformation. The cache has two levels: a search entry keyed by the input
 * text names a normalized address, and that normalized address is stored as its own record. The
 * state helpers read the lookup service's DictUSStates and USStates.
 */
using PRIVEMEX.Data.Libs;
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Data.Repositories.VgCache;
using PRIVEMEX.Data.Services;
using PRIVEMEX.Libs.RadarAPI;
using PRIVEMEX.Libs.Smarty;
using Microsoft.Extensions.Logging;

namespace PRIVEMEX.Libs.Services
{

    public class AddressService : IAddressService
    {
        private readonly ILogger<AddressService> _logger;
        private readonly ILookupService _dorviNiaLookupService;
        private readonly PriveMexCacheRepository _vgCacheRepository;
        private readonly IRadarService _radarService;
        private readonly ISmartyService _smartyService;

        public AddressService(ILogger<AddressService> logger, ILookupService lookupService, PriveMexCacheRepository vgCacheRepository, IRadarService radarService, ISmartyService smartyService)
        {
            _logger = logger;
            _dorviNiaLookupService = lookupService;
            _vgCacheRepository = vgCacheRepository;
            _radarService = radarService;
            _smartyService = smartyService;
        }

        /// <summary>
        /// Dashes are removed wherever they sit, so '78701-1234' becomes nine digits and passes,
        /// while '7870' fails on length.
        /// </summary>
        public static bool IsZipOnly(string addr)
        {
            addr = addr.Replace("-", "");

            // Check length
            if (addr.Length != 5 && addr.Length != 9)
            {
                return false;
            }

            // Ensure each character is a digit
            if (!addr.IsDigits())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The pieces are not trimmed, so a leading space counts toward the two-character minimum;
        /// '1 Main St, Austin, TX' passes, 'Austin, TX' fails, and extra pieces are allowed.
        /// </summary>
        public static bool IsAddressCityState(string addr)
        {
            // Basic validation
            if (addr == null || addr.Length < 6)
            {
                return false;
            }

            // Split the string by commas
            string[] parts = addr.Split(',');

            // The string should have at least three parts
            if (parts.Length < 3 || parts[0].Length < 2 || parts[1].Length < 2 || parts[2].Length < 2)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks ', USA', then ',USA', then ', United States', and removes each at most once; '1
        /// Main St, Austin, TX, USA' becomes '1 Main St, Austin, TX'.
        /// </summary>
        public static string RemoveUSA(string fullAddress)
        {
            fullAddress = fullAddress.Trim();
            if (fullAddress.Right(5) == ", USA")
            {
                fullAddress = fullAddress.Substring(0, fullAddress.Length - 5);
            }

            if (fullAddress.Right(4) == ",USA")
            {
                fullAddress = fullAddress.Substring(0, fullAddress.Length - 4);
            }

            if (fullAddress.Length >= 15 && fullAddress.Right(15) == ", United States")
            {
                fullAddress = fullAddress.Substring(0, fullAddress.Length - 15);
            }

            return fullAddress;
        }

        /// <summary>
        /// Returns null for blank input, for '--' (tested before trimming) or for an unknown key; '
        /// tx ' is trimmed and upper-cased to 'TX' before the lookup.
        /// </summary>
        public USStateModel USStateFromAbbrev(string stateK)
        {
            if (string.IsNullOrWhiteSpace(stateK))
            {
                return null;
            }

            if (stateK == "--")
            {
                return null;
            }

            stateK = stateK.Trim().ToUpper();
            if (!_dorviNiaLookupService.DictUSStates.ContainsKey(stateK))
            {
                return null;
            }

            return _dorviNiaLookupService.DictUSStates[stateK];
        }

        /// <summary>
        /// Works like USStateFromAbbrev but returns the entry's Text, and an empty string instead
        /// of null; '--' is not special-cased here.
        /// </summary>
        public string USStateNameFromAbbrev(string stateK)
        {
            if (string.IsNullOrWhiteSpace(stateK))
            {
                return "";
            }
            stateK = stateK.Trim().ToUpper();
            if (!_dorviNiaLookupService.DictUSStates.ContainsKey(stateK))
            {
                return "";
            }

            return _dorviNiaLookupService.DictUSStates[stateK].Text;
        }

        /// <summary>
        /// Returns the matching StateK, or an empty string for blank, single-character, '--' or
        /// unmatched input; after dash replacement, 'new-york' is compared to each Text ignoring
        /// case, and the first match wins.
        /// </summary>
        public string USStateAbbrevFromName(string stateName)
        {
            if (string.IsNullOrWhiteSpace(stateName))
            {
                return "";
            }

            stateName = stateName.Trim();
            if (stateName.Length < 2 || stateName == "--")
            {
                return "";
            }

            // Two-character input is handled only as an abbreviation, so a two-letter name never
            // reaches the name search below.
            if (stateName.Length == 2)
            {
                stateName = stateName.ToUpper();
                if (USStateFromAbbrev(stateName) != null)
                {
                    return stateName;
                }
                return "";
            }

            // Google geocode API returns names with dashes instead of spaces.
            // Replace those with spaces.
            stateName = stateName.Replace("-", " ");

            // Return the state from the collection.
            // If not found, return a blank string.
            return _dorviNiaLookupService.USStates.Where(x => string.Equals(x.Text, stateName, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault()?.StateK ?? "";
        }

        /// <summary>
        /// A cache hit returns with no external calls. Radar's result replaces Google's only when
        /// it is non-null, so a partial Google result paired with a null Radar answer is returned
        /// as is, and only non-partial results are cached. The async calls are waited on with
        /// GetAwaiter().GetResult(), which blocks the caller.
        /// </summary>
        public NormalizedAddressModel? GetNormalizedAddress(string address)
        {
            NormalizedAddressModel? normAddress;

            // Look the address up in the cache
            normAddress = GetNormalizedAddressFromCache(address);
            if (normAddress != null)
            {
                return normAddress;
            }

            // Try to geocode the address with Google
            normAddress = GoogleGeocode.GetNormalizedAddress(address);
            var normAddressPartialMatch = normAddress?.PartialMatch ?? false;
            
            // Then try Radar if we got a partial match
            if (normAddress == null || normAddressPartialMatch)
            {
                Log.Event(0, 0, Event.Error_Logged, $"The address [{address}] did not process well at Google Maps API");
                var normAddressRadar = _radarService.GetNormalizedAddress(address).GetAwaiter().GetResult();
                if (normAddressRadar != null)
                {
                    normAddress = normAddressRadar;
                    // Recomputed so the caching test below reflects Radar's result, not Google's.
                    normAddressPartialMatch = normAddress?.PartialMatch ?? false;
                }
            }            

            if (normAddress != null && !normAddressPartialMatch)
            {
                // Cache the newly discovered address
                CacheAddressInformation(address, normAddress).GetAwaiter().GetResult();
            }
            return normAddress;
        }

        /// <summary>
        /// The search table maps the input to a normalized key, and that key then fetches the
        /// stored record. Empty and PO box input return null without a repository call, since
        /// CacheAddressInformation never stores them.
        /// </summary>
        private NormalizedAddressModel? GetNormalizedAddressFromCache(string address)
        {
            if (address.IsNullOrEmpty() || address.IsPoBox())
            {
                return null;
            }

            var search = _vgCacheRepository.FindSearchAddress(address);
            if (search == null)
            {
                return null;
            }

            // Search the cache for the address
            var normalizedAddress = _vgCacheRepository.FindNormalizedAddress(search.NormalizedAddress);
            return normalizedAddress;
        }

        public async Task CacheAddressInformation(string searchAddress, NormalizedAddressModel normalizedAddress)
        {
            // Control characters are removed, runs of spaces are collapsed and the ends are
            // trimmed, so the stored search key is the cleaned text.
            searchAddress = FormatUtil.RemoveExtraSpace(FormatUtil.RemoveControlChars(searchAddress)).Trim();
            if (searchAddress.IsNullOrEmpty() || searchAddress.IsPoBox())
            {
                return;
            }

            // The normalized record is written before the search entry that points at it, so a
            // search entry is written only after its target.
            await _vgCacheRepository.UpsertAsync(normalizedAddress);
            await _vgCacheRepository.UpsertAsync(new SearchAddressModel { SearchAddress = searchAddress, NormalizedAddress = normalizedAddress.NormalizedAddress });
        }
    }
}
