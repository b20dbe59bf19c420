using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for scoring rows on questions (ScoreQuesT) and on candidates (ScoreCanT).
    /// </summary>
    public interface IScoringRepository
    {
        /// <summary>
        /// Overloads are chosen by the entity type in the filter list.
        /// </summary>
        IEnumerable<ScoreQuestionModel> Get(List<Expression<Func<ScoreQuesT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<ScoreQuestionModel>> GetAsync(List<Expression<Func<ScoreQuesT, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// Blocking form of UpsertAsync.
        /// </summary>
        void Upsert(ScoreQuestionModel entityToUpsert);
        Task UpsertAsync(ScoreQuestionModel entityToUpsert);
        Task DeleteAsync(ScoreQuestionModel entityToDelete);
        IEnumerable<ScoreCandidateModel> Get(List<Expression<Func<ScoreCanT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<ScoreCandidateModel>> GetAsync(List<Expression<Func<ScoreCanT, bool>>> filterList = null, string includeProperties = "");
        void Upsert(ScoreCandidateModel entityToUpsert);
        Task UpsertAsync(ScoreCandidateModel entityToUpsert);
        Task DeleteAsync(ScoreCandidateModel entityToDelete);
    }

    public partial class ScoringRepository : GenericRespository<VG_Context>, IScoringRepository
    {
        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        IMapper mapper = null;

        #region CTOR ======================================================================================================
        // Normal constructor
        public ScoringRepository(VG_Context context, IMapper mapper) : base(context)
        {
            // A null mapper is rejected here, when the repository is built.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
