/*
 * Declares the candidate store contract for candidates, candidate data, notes, questions, question
 * notes and URL type links. Reads take expressions over stored entity types such as CanF, CanDataF
 * and CanNoteF and return models. The entity type in the filter picks which GetAsync overload
 * runs. Every Delete here returns a Task. The profile reads all filter on CanDataF but return
 * different profile models. The questionnaire and notes reads accept an optional translate
 * function that takes three strings and returns a string asynchronously.
 */
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.VGFinal;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VgFinal
{
    public interface ICandidateRepository
    {
        /// <summary>
        /// Every GetAsync overload here has only optional parameters. A bare GetAsync() or
        /// GetAsync(null) therefore cannot choose among them, and callers must pass a filter typed
        /// as a concrete expression.
        /// </summary>
        Task<IEnumerable<CandidateModel>> GetAsync(Expression<Func<CanF, bool>> filter = null,
            string includeProperties = "");
        /// <summary>
        /// Paging defaults to page 1 with 6 items. TKey follows the orderBy expression's result
        /// type.
        /// </summary>
        Task<PagedResults<CandidateModel>> GetAsyncPaged<TKey>(
            List<Expression<Func<CanF, bool>>>? filterList = null,
            Expression<Func<CanF, TKey>>? orderBy = null,
            string includeProperties = "",
            int page = 1, int pageSize = 6);
        Task UpsertAsync(CandidateModel entityToUpsert);
        Task Delete(CandidateModel entityToDelete);
        Task<IEnumerable<CandidateDataModel>> GetAsync(Expression<Func<CanDataF, bool>> filter = null,
            string includeProperties = "");
        Task UpsertAsync(CandidateDataModel entityToUpsert);
        Task Delete(CandidateDataModel entityToDelete);
        Task UpsertCandidateUrlTypeAsync(CandidateUrlTypeLinkModel entityToUpsert);
        /// <summary>
        /// This candidate read takes a filter list, while the one above takes a single filter. Both
        /// return CandidateModel.
        /// </summary>
        Task<IEnumerable<CandidateModel>> GetAsync(List<Expression<Func<CanF, bool>>> filterList = null,
            string includeProperties = "");
        /// <summary>
        /// Uses the same CanF filter list as the plain candidate read but returns
        /// PublishedCandidateModel, so one filter list can drive both calls.
        /// </summary>
        Task<IEnumerable<PublishedCandidateModel>> GetPublishedCandidatesAsync(List<Expression<Func<CanF, bool>>> filterList = null,
            string includeProperties = "");
        /// <summary>
        /// Prior races take only a filter list, with no includeProperties argument.
        /// </summary>
        Task<IEnumerable<PriorRaceModel>> GetPriorRacesAsync(List<Expression<Func<CanF, bool>>> filterList = null);

        Task Delete(CandidateNoteModel entityToDelete);
        Task UpsertAsync(CandidateNoteModel entityToUpsert);
        Task<IEnumerable<CandidateNoteModel>> GetAsync(Expression<Func<CanNoteF, bool>> filter = null,
            string includeProperties = "");
        Task<IEnumerable<CandidateQuestionModel>> GetAsync(Expression<Func<CanQuestF, bool>> filter = null,
            string includeProperties = "");
        Task UpsertAsync(CandidateQuestionModel entityToUpsert);
        Task Delete(CandidateQuestionModel entityToDelete);
        Task<IEnumerable<CandidateQuestionNoteModel>> GetAsync(Expression<Func<CanQuestNoteF, bool>> filter = null,
           string includeProperties = "");
        Task UpsertAsync(CandidateQuestionNoteModel entityToUpsert);
        Task Delete(CandidateQuestionNoteModel entityToDelete);

        /// <summary>
        /// The run is bounded by three int parameters: startPage, maxPages and pageSize.
        /// TranslateFunction defaults to null.
        /// </summary>
        Task InsertQuestionnaireTranslate(int startPage, int maxPages, int pageSize, Func<string, string, string, Task<string>> TranslateFunction = null);

        Task<IEnumerable<CandidateProfileBackgroundModel>> GetCandidateDataBackgroundAsync(
           List<Expression<Func<CanDataF, bool>>> filterList = null);

        Task<IEnumerable<CandidateProfileScorecardModel>> GetCandidateDataScorecardAsync(
           List<Expression<Func<CanDataF, bool>>> filterList = null);

        Task<IEnumerable<CandidateProfileContributionModel>> GetCandidateDataContributionAsync(
          List<Expression<Func<CanDataF, bool>>> filterList = null);

        Task<IEnumerable<CandidateProfileEndorsementModel>> GetCandidateDataEndorsementAsync(
          List<Expression<Func<CanDataF, bool>>> filterList = null);

        /// <summary>
        /// The translate function is optional and defaults to null. It takes three strings and
        /// yields a string task.
        /// </summary>
        Task<IEnumerable<CandidateProfileQuestionnaireModel>> GetCandidateQuestionnaireAsync(
          List<Expression<Func<CanDataF, bool>>> filterList = null, Func<string, string, string, Task<string>> translateFunction = null);

        /// <summary>
        /// noteType defaults to default(DbEnums.QuesT), which is the enum's value 0.
        /// </summary>
        Task<IEnumerable<CandidateProfileNotesModel>> GetCandidateNotesAsync(
           List<Expression<Func<CanDataF, bool>>> filterList = null, DbEnums.QuesT noteType = default, Func<string, string, string, Task<string>> translateFunction = null);

        /// <summary>
        /// URL type links are filtered on CanUrlTypeFR. They are written through
        /// UpsertCandidateUrlTypeAsync above, a separately named method rather than another
        /// UpsertAsync overload.
        /// </summary>
        Task<IEnumerable<CandidateUrlTypeLinkModel>> GetAsync(
           Expression<Func<CanUrlTypeFR, bool>> filter = null,
           string includeProperties = "");
    }
}
