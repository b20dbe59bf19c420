using AutoMapper;
using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for vote ratings, their scorecards and rating organizations.
    /// </summary>
    public interface IVoteRatingsRepository
    {
        /// <summary>
        /// Delete by key. It blocks the caller.
        /// </summary>
        void Delete(int ID);
        Task Delete(VoteRatingModel entityToDelete);
        void Delete(VoteRatingScorecardModel entityToDelete);
        Task<IEnumerable<VoteRatingModel>> GetAsync(Expression<Func<VRatingRT, bool>> filter = null, string includeProperties = "");
        /// <summary>
        /// weight defaults to Other and narrows which rating is chosen for each organization.
        /// </summary>
        Task<IEnumerable<VoteRatingModel>> GetMostRecentFromOrgAsync(Expression<Func<VRatingRT, bool>> filter = null, string includeProperties = "", PRIVEMEX.Data.Libs.DbEnums.VRatingWeight weight = PRIVEMEX.Data.Libs.DbEnums.VRatingWeight.Other);
        Task<IEnumerable<VoteRatingScorecardModel>> GetAsync(Expression<Func<VRatingScorecardT, bool>> filter = null, string includeProperties = "");
        /// <summary>
        /// The scorecard is looked up by its int key.
        /// </summary>
        Task<VoteRatingScorecardModel> GetByIDAsync(int ID, string includeProperties = "");
        /// <summary>
        /// A synchronous lookup of one rating organization by key.
        /// </summary>
        VoteRatingOrganizationModel GetVoteRatingOrganizationByID(int id);
        Task UpsertAsync(VoteRatingModel entityToUpsert);
        Task UpsertAsync(VoteRatingScorecardModel entityToUpsert);
    }

    public partial class VoteRatingsRepository : GenericRespository<VG_Context>, IVoteRatingsRepository
    {
        #region CTOR ======================================================================================================
        /// <summary>
        /// The mapper must not be null.
        /// </summary>
        public VoteRatingsRepository(VG_Context context, IMapper mapper) : base(context) 
        {
            // It is used to convert ratings and scorecards between models and entities.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
