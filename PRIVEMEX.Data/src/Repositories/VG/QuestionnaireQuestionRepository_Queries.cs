using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class QuestionnaireQuestionRepository
    {
        /// <summary>
        ///     Gets all of the questions for a particular survey
        /// </summary>
        /// <param name="surveyK">Id Key of the survey</param>
        /// <returns></returns>
        public async Task<IEnumerable<QuestionnaireQuestionModel>> GetQuestionsForSurveyK(int surveyK, bool publicOnly = true)
        {
            // The answer type is needed by callers that switch on the question's kind.
            string includeProperties = nameof(QuestionnaireQuestionModel.QuestionnaireAnswerTypesKNavigation);
            // Includes are passed as one comma-separated string, so each name must match a
            // navigation property exactly.
            includeProperties += "," + nameof(QuestionnaireQuestionModel.QuestionnaireQuestionLinkT);

            // The publicOnly test looks at the question's own IsPrivate flag, not the link's. With
            // publicOnly false, every linked question comes back.
            return await this.GetAsync(filter: x => x.QuestionnaireQuestionLinkT.Any(y => y.SurvTk == surveyK && (publicOnly == false || x.IsPrivate == false))
                                      , includeProperties: includeProperties);
        }

        /// <summary>
        ///     Gets all of the questionnaires that include a particular question based on an individual question ID.
        /// </summary>
        /// <param name="questK">Id Key of the question</param>
        /// <returns></returns>
        public async Task<IEnumerable<QuestionnaireModel>> GetQuestionnairesForQuesK(int questK)
        {
            // Stays null when the question has no links or no matching survey is found.
            IEnumerable<QuestionnaireModel> returnValue = null;
            // This query is not materialised. Count() and the foreach below each send a separate
            // round trip to the database.
            var links = context.QuestionnaireQuestionLinkT.Where(s => s.QuesTk == questK);
            // A Where query is never null, so only the count matters here.
            if (links != null && links.Count() > 0)
            {
                // A survey that links the same question twice adds its id twice. Contains treats
                // the duplicate as one.
                var surveyIDs = new List<int>();
                // .Value throws if a link has no SurvTk.
                foreach (var link in links) surveyIDs.Add(link.SurvTk.Value);   // These are assuredly valid, because there wouldn't be a link without them.
                // Built by hand on the same context, so it shares this request's change tracker.
                var surveyRepo = new QuestionnaireRepository(context);
                // The id list is turned into an IN clause by the query provider.
                var surveys = await surveyRepo.GetAsync(x => surveyIDs.Contains(x.SurvTk));
                // An empty result is turned into null for the caller.
                if (surveys != null && surveys.Count() > 0) returnValue = surveys;
            }

            return returnValue;
        }

        /// <summary>
        ///     Retrieves all of the candidates that are included in a question's responses.
        /// </summary>
        /// <param name="questK">Key of the question materials we're interested in</param>
        /// <returns></returns>
        public async Task<IEnumerable<PersonModel>> GetCandiatesForQuesK(int questK)
        {
            // Make sure we have a valid question ID
            var qnq = await GetAsync(filter: s => s.QuesTk == questK, includeProperties: nameof(QuestionnaireQuestionModel.QuestionnaireAnswerTypesKNavigation));
            // A question key with no matching row gives null rather than an empty list.
            if (qnq == null || !qnq.Any()) return null;

            // If we've retrieved a valid question ID, can we return any panellists?
            var qnqModel = qnq.First();

            // Stays null for answer types that are not handled below.
            IEnumerable<PersonModel> returnValue = null;
            // A deferred query. It is only used by the Person case.
            var ansQuery = context.AnswerT.Where(a => a.QuesTk == questK);

            // This include list is built but never passed to any query in the method.
            string includeProperties = nameof(PersonModel.PersonRuleLinks);
            includeProperties += ", " + nameof(PersonModel.AppointmentT);
            includeProperties += ", " + nameof(PersonModel.PanelCoverage);
            includeProperties += ", " + nameof(PersonModel.CandidateDates);
            includeProperties += ", " + nameof(PersonModel.CandidateTranslations);
            includeProperties += ", " + nameof(PersonModel.ElectionCandidates);
            includeProperties += ", " + nameof(PersonModel.ElecOfficeCandidacies);
            includeProperties += ", " + nameof(PersonModel.PersonEmails);
            includeProperties += ", " + nameof(PersonModel.PersonNotes);
            includeProperties += ", " + nameof(PersonModel.PersonPhonesT);
            includeProperties += ", " + nameof(PersonModel.PersonSaveForLaters);
            includeProperties += ", " + nameof(PersonModel.PersonSocMedias);
            includeProperties += ", " + nameof(PersonModel.PersonTags);
            includeProperties += ", " + nameof(PersonModel.PersonTranslations);
            includeProperties += ", " + nameof(PersonModel.PersonVisibilities);
            includeProperties += ", " + nameof(PersonModel.PersonWebLogs);
            includeProperties += ", " + nameof(PersonModel.WorksiteScheduling);
            includeProperties += ", " + nameof(PersonModel.WorksiteSchedulingLock);
            includeProperties += ", " + nameof(PersonModel.PanelAttendee);
            includeProperties += ", " + nameof(PersonModel.Question);
            includeProperties += ", " + nameof(PersonModel.Questionnaire);
            includeProperties += ", " + nameof(PersonModel.SelfVolunteerQuestion);

            // ==============================================================
            // Support various question types.
            // ==============================================================
            switch ((QuestionnaireAnswerTypesEnum)qnqModel.QansTypeK)
            {
                // Only answers that name a candidate person are counted. Answers with a null
                // PersKcand are skipped.
                case QuestionnaireAnswerTypesEnum.Person:
                    // Who is answering this question?
                    var personAnsK = ansQuery.Where(a => a.PersKcand != null).Select(a => a.PersKcand.Value);

                    // If someone has answered the question, return those people.
                    returnValue = await context.PersonT.Where(p => personAnsK.Contains(p.PersK))
                                                       .Select(p => CandidatePersonModel.CreateWithBasicInfo(p, context, true, true, true, true, "f", CultureCodeEnum.en_US, null, false)).ToListAsync();
                    // The same person answering more than once appears only once, because the
                    // match is a Contains on PersK.
                    break;

                // Any other answer type yields null, the same result as an unknown question.
                default:
                    returnValue = null;
                    break;
            }

            // The caller must handle null as well as an empty list.
            return returnValue;
        }

    }
}
