using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for questions seen through their links to questionnaires. Questions are filtered on
    /// QuesT rows.
    /// </summary>
    public interface IQuestionnaireQuestionRepository
    {
        /// <summary>
        /// Deletes one question link model.
        /// </summary>
        Task Delete(QuestionnaireQuestionModel entityToDelete);
        /// <summary>
        /// The synchronous twin of GetAsync, taking a single filter expression.
        /// </summary>
        IEnumerable<QuestionnaireQuestionModel> Get(Expression<Func<QuesT, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<QuestionnaireQuestionModel>> GetAsync(Expression<Func<QuesT, bool>> filter = null, string includeProperties = "");
        QuestionnaireQuestionModel GetByID(int id);
        /// <summary>
        /// publicOnly defaults to true, so private questions are left out unless the caller asks
        /// for them.
        /// </summary>
        Task<IEnumerable<QuestionnaireQuestionModel>> GetQuestionsForSurveyK(int surveyK, bool publicOnly = true);
        /// <summary>
        /// Returns null, not an empty list, when nothing matches.
        /// </summary>
        Task<IEnumerable<QuestionnaireModel>> GetQuestionnairesForQuesK(int questK);
        /// <summary>
        /// Returns null when the question is unknown or its answer type is not supported.
        /// </summary>
        Task<IEnumerable<PersonModel>> GetCandiatesForQuesK(int questK);
        Task InsertAsync(QuestionnaireQuestionModel entityToInsert);
        Task UpdateAsync(QuestionnaireQuestionModel entityToUpdate);
        Task UpsertAsync(QuestionnaireQuestionModel entityToUpsert);
    }

    public partial class QuestionnaireQuestionRepository : GenericRespository<VG_Context>, IQuestionnaireQuestionRepository
    {
        #region CTOR ======================================================================================================
        /// <summary>
        /// This repository takes no mapper, unlike most of its siblings.
        /// </summary>
        public QuestionnaireQuestionRepository(VG_Context context) : base(context) { }
        #endregion CTOR   =================================================================================================
    }
}
