using AutoMapper;
using PRIVEMEX.Data.Db.Extensions;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.Extensions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for questionnaires (SurveyT) and their links, notes, answers, content, agreement
    /// terms and answer types.
    /// </summary>
    public interface IQuestionnaireRepository
    {
        /// <summary>
        /// Filters SurveyT rows and returns mapped questionnaire models.
        /// </summary>
        Task<IEnumerable<QuestionnaireModel>> GetAsync(Expression<Func<SurveyT, bool>> filter = null, string includeProperties = "");
        Task<QuestionnaireModel> GetByID(int id);
        Task InsertAsync(QuestionnaireModel entityToInsert);
        Task UpdateAsync(QuestionnaireModel entityToUpdate);
        Task UpsertAsync(QuestionnaireModel entityToUpsert);
        Task DeleteAsync(QuestionnaireModel entityToDelete);
        /// <summary>
        /// Copies the questions linked to a questionnaire, and their tags, as new question rows.
        /// </summary>
        Task CopyAsync(QuestionnaireModel entityToCopy);
        /// <summary>
        /// Rewrites the sequence numbers of the questionnaire's questions.
        /// </summary>
        Task RenumberSequence(QuestionnaireModel entity);
        Task<IEnumerable<QuestionnaireQuestionLinkModel>> GetLinksBySurveyK(int surveyK);
        Task UpsertLinkAsync(QuestionnaireQuestionLinkModel entityToUpsert);
        Task DeleteLinksAsync(QuestionnaireQuestionLinkModel entityToDelete);
        Task<NoteModel> GetQuestionnaireNoteById(int noteK);
        Task<IEnumerable<NoteModel>> GetQuestionnaireNotes(int persK, int quesK);
        Task<IEnumerable<NoteModel>> GetQuestionnaireNotes(int persK);
        Task UpsertAsync(NoteModel entityToUpsert);
        Task LoadNotesForSurveyQuestions(PersonModel person);
        Task ArchivePanelComments(int persK);
        Task<IEnumerable<QuestionnaireAnswerModel>> GetAsync(Expression<Func<AnsT, bool>> filter = null, string includeProperties = "");
        Task UpsertAsync(QuestionnaireAnswerModel entityToUpsert);
        Task Delete(QuestionnaireAnswerModel entityToDelete);
        /// <summary>
        /// Returns how many answers exist for the questionnaire.
        /// </summary>
        Task<int> GetAnsweredCount(QuestionnaireModel entity);
        Task<IEnumerable<QuestionnaireContentModel>> GetAsync(List<Expression<Func<QuestionnaireContentT, bool>>> filterList = null, string includeProperties = "");
        Task UpsertAsync(QuestionnaireContentModel entityToUpsert);
        Task Delete(QuestionnaireContentModel entityToDelete);
        Task<IEnumerable<QuestionnaireAgreementTermModel>> GetAsync(List<Expression<Func<QuestionnaireAgreementTermT, bool>>> filterList = null, string includeProperties = "");
        Task UpsertAsync(QuestionnaireAgreementTermModel entityToUpsert);
        Task Delete(QuestionnaireAgreementTermModel entityToDelete);
        Task UpsertAsync(QuestionnaireAnswerTypeModel entityToUpsert);
        Task<IEnumerable<QuestionnaireAnswerTypeModel>> GetAsync(Expression<Func<AnsTypeNT, bool>> filter = null, string includeProperties = "");
    }

    public partial class QuestionnaireRepository : GenericRespository<VG_Context>, IQuestionnaireRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public QuestionnaireRepository(VG_Context context, IMapper mapper) : base(context) 
        {
            // Without a mapper, CopyAsync and the other model conversions could not work, so
            // construction fails early.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
