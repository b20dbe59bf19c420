using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for races, which can be looked up by office, panel or election.
    /// </summary>
    public interface IRaceRepository
    {
        Task<IEnumerable<RaceModel>> GetAsync(List<Expression<Func<RaceT, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// The optional flags decide which related rows are loaded along with the race.
        /// </summary>
        RaceModel GetByID(int raceK, bool includeOffice = false, bool includePanel = false);
        Task<List<RaceModel>> GetRacesByOffice(int officeK);
        Task<List<RaceModel>> GetRacesByPanel(int panelK);
        /// <summary>
        /// Candidate counts are only worked out when asked for, to keep the query light.
        /// </summary>
        Task<List<RaceModel>> GetRacesByElection(int elecK, bool includeCandidateCount = false);
        Task Insert(RaceModel entityToInsert);
        Task Update(RaceModel entityToUpdate);
    }

    public partial class RaceRepository : GenericRespository<VG_Context>, IRaceRepository
    {
        #region CTOR ======================================================================================================
        /// <summary>
        /// No mapper is taken here.
        /// </summary>
        public RaceRepository(VG_Context context) : base(context) { }
        #endregion CTOR   =================================================================================================
    }
}
