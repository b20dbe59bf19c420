using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class QuestionnaireRepository
    {
        /// <summary>
        ///     Creates a copy of the survey in entityToCopy
        /// </summary>
        /// <param name="entityToCopy"></param>
        /// <returns></returns>
        public async Task CopyAsync(QuestionnaireModel entityToCopy )
        {
            // For a copy operation, you need to
            //   1. Copy the core survey's component parts.  
            //        This #part involves copying:
            //        - Core record
            //        - Standing questions - A list of responses that are required or nice to have.

            // ===================================================
            // First make sure that we have valid data
            // ===================================================
            if (entityToCopy == null) throw new ArgumentNullException(nameof(entityToCopy));
            // -1 marks an unset key, so it is rejected the same way as null.
            if (entityToCopy.SurvTk == null || entityToCopy.SurvTk == -1) throw new ArgumentNullException(nameof(entityToCopy.SurvTk));
            // The target signup form must be given. Copied questions are written against it.
            if (entityToCopy.SignupFormTk == null || entityToCopy.SignupFormTk == -1) throw new ArgumentNullException(nameof(entityToCopy.SignupFormTk));
            // The target election must be given as well.
            if (entityToCopy.ElectionTk == null || entityToCopy.ElectionTk == -1) throw new ArgumentNullException(nameof(entityToCopy.ElectionTk));

            // Make sure that the questionnaire we're copying exists 
            var parentSurvey = await context.SurveyT.Where(s => s.SurvTk == entityToCopy.SurvTk.Value).AsNoTracking().SingleOrDefaultAsync();
            // A missing survey is reported through ArgumentNullException, with a message that
            // names the key.
            if (parentSurvey == null) throw new ArgumentNullException($"Survey {entityToCopy.SurvTk}");
            // The row is untracked because of AsNoTracking, so attaching it here does not mark it
            // as modified.
            entityToCopy.Survt = parentSurvey;  // In case the requestor tries to update the relationships

            // Now make sure that the target signupForm exists int the DB
            var signupForm = await context.SignupFormT.Where(s => s.Id == entityToCopy.SignupFormTk).AsNoTracking().SingleOrDefaultAsync();
            // Checked before any write, so a bad form key leaves the database untouched.
            if (signupForm == null) throw new ArgumentNullException($"Signup Form {entityToCopy.SignupFormTk}");
            // Attached only for the duration of the copy. It is cleared again at the end.
            entityToCopy.Tksignup = signupForm; // In case the requestor tries to update the relationships

            // Now make sure that the target electtion exsists in the DB
            var election = await context.ElectionT.Where(s => s.Id == entityToCopy.ElectionTk).AsNoTracking().SingleOrDefaultAsync();
            // The election is also checked before anything is written.
            if (election == null) throw new ArgumentNullException($"Election {entityToCopy.ElectionTk}");
            // Cleared again after the copy, together with the other references.
            entityToCopy.TkelecNavigation = election;              // In case the requestor tries to update the relationships

            // ===================================================
            // Then, get the standing questions, since they're easy to get, but a 
            // little complicated to understand why we need them.
            // ===================================================
            // Why bother to run this query, when all we need is the primary key of these objects?  The answer is - to generate a copy of the
            // responses that apply to this questionnaire.
            // ===================================================
            var surveyQuestionLinks = await context.QuestionnaireQuestionLinkT.Where(p => p.SurvTk == entityToCopy.SurvTk).Include(p => p.QuesTkNavigation).ThenInclude(t => t.QuestionnaireAnswerTypesKNavigation).ToListAsync();
            // A questionnaire with no linked questions copies nothing, and only the reference
            // cleanup runs.
            if (surveyQuestionLinks != null && surveyQuestionLinks.Count > 0)
            {
                // Get the list of tags that are associated with the questions that this questionnaire includes.
                // We'll eventually need this, but it's most expedient to grab this data now.
                // ---------
                // Why do these tags thing?  Well, a "tag" in this instance is a custom attribute per specific question.  If we have a question
                // that asks for a mailing address, we might want to infer cadence or priority -with the two tags, "cadence = high" and "priority = very".
                // These two bits of information assist us when we're planning to determine when to call and who to call first.
                var surveyQuestionLinkQuestKs = surveyQuestionLinks.Select(p => p.QuesTk).ToList();
                // All tags for every linked question are loaded in one query, then divided per
                // question in the loop.
                var qaTags = await context.QuestionAnswerTagT.Where(q => surveyQuestionLinkQuestKs.Contains(q.QuestK)).AsNoTracking().ToListAsync();

                // ===================================================
                // Now go through each question and create a quesT
                // ===================================================
                foreach (var surveyQuestionLink in surveyQuestionLinks)
                {
                    // A Qtype value that matches neither known kind is treated as Unknown rather
                    // than rejected.
                    QuestionnaireQuestionLinkModel.TranslationType tType;
                    // The short cast must match the column type for the comparison to work.
                    if (surveyQuestionLink.Qtype == ((Int16)QuestionnaireQuestionLinkModel.TranslationType.StandingQuestion)) tType = QuestionnaireQuestionLinkModel.TranslationType.StandingQuestion;
                    else if (surveyQuestionLink.Qtype == ((Int16)QuestionnaireQuestionLinkModel.TranslationType.Question)) tType = QuestionnaireQuestionLinkModel.TranslationType.Question;
                    else tType = QuestionnaireQuestionLinkModel.TranslationType.Unknown;

                    // =========================================================================================================================
                    // Every survey has a couple of la different questions.  This code deals fixes the parameters for those questions, specifically.
                    // - Is it a standing question?
                    // - Is it a constant?
                    // - Is it editable?
                    // =========================================================================================================================
                    // Let's create a new quesT

                    // We're going to delegate this task to a function because this is a complicated thing to do that applies to more than one question
                    // that we are going to create.
                    var quesT = createQuestion(surveyQuestionLink.QuesTkNavigation, entityToCopy, surveyQuestionLink, tType);

                    // Free up some space
                    quesT.Answert = null;
                    // These navigations are cleared so that the upsert does not try to insert or
                    // update related rows along with the question.
                    quesT.Tkelec = null;
                    quesT.Tkelecrace = null;
                    quesT.Tkelecrace1 = null;
                    quesT.Tksignup = null;
                    quesT.Tknavlabel = null;
                    quesT.Survt = null;
                    quesT.QuestionnaireAnswerTypesKNavigation = null;

                    // insert 
                    entityToCopy.SignupFormTk = quesT.SignupFormTk.Value;
                    // entityToCopy is rewritten on every pass, so after the loop it holds the
                    // values from the last question copied.
                    entityToCopy.QuestK = quesT.QuestK;
                    // The new question must be saved first, because its identity key is what the
                    // tags point to.
                    await UpsertAsync(quesT);

                    // Now upsert any tags
                    // ----------
                    // Why do this now?
                    // #1. We've assured that we've gotten everything that contributes to building the Survey ID, which depends
                    //     on the questionnaire's ID, QuestK.
                    // #2. The database uses identity seeding for the PK column, so we needed to insert we know we have something to insert.
                    // ----------
                    var tagsForQuestion = qaTags.Where(p => p.QuestK == surveyQuestionLink.QuesTk).ToList();
                    // ToList never returns null, so this check always passes, and an empty list
                    // simply skips the loop.
                    if (tagsForQuestion != null)
                    {
                        foreach (var tag in tagsForQuestion)
                        {
                            // The tag rows were loaded with AsNoTracking, so changing QuestK here
                            // does not touch the source rows until they are upserted.
                            tag.QuestK = quesT.QuestK;
                            // Whether this inserts a new tag or overwrites the source tag depends
                            // on the tag key carried over by the mapping.
                            await UpsertAsync(mapper.Map<QuestionAnswerTagModel>(tag));
                        }
                    }
                }
            }

            // Now clean up any references to reduce load in the event that they've been included with the graph.
            entityToCopy.CapitolAddress = null;
            // Clearing these references keeps the caller's object from dragging a large graph into
            // later saves.
            entityToCopy.City = null;
            entityToCopy.County = null;
            entityToCopy.Office = null;
            entityToCopy.PartnerOrg = null;
            entityToCopy.StateK = null;
            entityToCopy.Survt = null;
            entityToCopy.Tkelec = null;
            entityToCopy.Tkelecrace = null;
            entityToCopy.Tkelecrace1 = null;
            entityToCopy.Tkoffice = null;
            entityToCopy.Tksignup = null;
            entityToCopy.Tkwebform = null;

            // The caller gets no new key back, apart from the fields of entityToCopy changed
            // above.
            return;
        }
    }
}
