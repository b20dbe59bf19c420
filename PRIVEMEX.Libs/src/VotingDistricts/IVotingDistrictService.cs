/*
 * Declares a contract that resolves voting districts in effect on a given date. Districts can be
 * resolved from a voter record, a voter model, a normalized address or a request, and district
 * lists are cached per address.
 */
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VgCache;
using PRIVEMEX.Data.Models.VgHistory;

namespace PRIVEMEX.Libs.VotingDistricts
{
    public interface IVotingDistrictService
    {
        /// <summary>
        /// Caches under an address and a time-period string, whereas GetCachedDistricts looks up by
        /// address and effective date.
        /// </summary>
        Task CacheDistricts(string address, string timePeriod, List<VotingDistrictModel> rtn);
        Task<List<VotingDistrictModel>?> GetCachedDistricts(string address, DateTime effectiveDate);
        Task<List<VotingDistrictModel>?> GetDistricts(VoterT voterT, string? stateK, DateTime effectiveDate);
        Task<List<VotingDistrictModel>?> GetDistricts(VoterModel voter, string? stateK, DateTime effectiveDate);
        Task<List<VotingDistrictModel>?> GetDistricts(NormalizedAddressModel normalizedAddress, DateTime effectiveDate);
        Task<List<VotingDistrictModel>?> GetDistricts(VotingDistrictRequestModel request);
        List<VotingDistrictModel> MapCiceroDistrictToVotingDistrict(List<Cicero.CiceroDistrict> districts);
    }
}
