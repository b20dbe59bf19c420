using PRIVEMEX.Data.Models;

namespace PRIVEMEX.Libs.Census
{
    /// <summary>
    /// The async GetVotingDistricts takes an address; the sync overload takes geocoder JSON.
    /// </summary>
    public interface ICensusService
    {
        Task<List<VotingDistrictModel>> GetVotingDistricts(string address, string benchmark = "4", string vintage = "4");
        Task<string> GetDataAsync(string address, string benchmark = "4", string vintage = "4");
        List<VotingDistrictModel> GetVotingDistricts(string json);
        string VotingDistrictNameTrim(string value);
    }
}
