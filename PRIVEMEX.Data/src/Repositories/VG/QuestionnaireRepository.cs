/*
 * Provides model-level data access for questionnaires (surveys) and related records: question
 * links, notes, answers, answer types, content and agreement terms. It converts between database
 * entities and models with the injected AutoMapper instance. Each database access opens its own
 * short-lived VGContext through DbContextFactory with the shared timeout, so tracked state never
 * carries over between calls and each call is its own unit of work. Most reads use AsNoTracking
 * and map the results to models. Writes load the tracked row by key, then either map the model
 * onto it or insert a mapped copy, save, and copy generated keys back into the caller's model.
 * Notes and answers are inserted in two passes: the parent row first without its language rows,
 * then a recursive upsert that saves the languages once the parent key exists.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Db;
using System.Threading.Tasks;
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Models.VG;
using System.Collections.Generic;
using PRIVEMEX.Data.Db.VG;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Db.Context;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for the repository. The overloaded GetAsync, UpsertAsync and Delete members are
    /// told apart only by their parameter types: a single expression filter, or a list of filters
    /// that are combined with AND.
    /// </summary>
    public interface IQuestionnaireRepository
    {
        Task<IEnumerable<QuestionnaireModel>> GetAsync(Expression<Func<SurveyT, bool>> filter = null, string includeProperties = "");
        Task<QuestionnaireModel> GetByID(int id);
        Task InsertAsync(QuestionnaireModel entityToInsert);
        Task UpdateAsync(QuestionnaireModel entityToUpdate);
        Task UpsertAsync(QuestionnaireModel entityToUpsert);
        Task DeleteAsync(QuestionnaireModel entityToDelete);
        Task CopyAsync(QuestionnaireModel entityToCopy);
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

    public class QuestionnaireRepository : IQuestionnaireRepository
    {
        /// <summary>
        /// Converts entities to models and back. Every read result and every write in this class
        /// passes through this mapper, so the mapping profiles decide which columns and child
        /// collections are copied.
        /// </summary>
        internal readonly IMapper _mapper;

        /// <summary>
        /// Passed to every context this class creates, including the one inside the static
        /// GetSurveyTByID helper, which is why it is a const rather than an instance field.
        /// </summary>
        private const int commandTimeOut = 300;

        public QuestionnaireRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Builds the query in steps: an optional predicate, then optional eager loads named in a
        /// comma-separated string. For example, "A,,B" yields Include("A") and Include("B") because
        /// empty entries are removed. The list is read untracked and mapped to models.
        /// </summary>
        public async Task<IEnumerable<QuestionnaireModel>> GetAsync(Expression<Func<SurveyT, bool>>? filter = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            IQueryable<SurveyT> query = context.SurveyTs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var surveys = new List<SurveyT>();
            try
            {
                // The catch only rethrows, so any database or include-path error reaches the
                // caller unchanged.
                surveys = await query.AsNoTracking().ToListAsync();
            }
            catch (Exception)
            {
                throw;
            }


            return _mapper.Map<List<SurveyT>, IEnumerable<QuestionnaireModel>>(surveys);
        }

        /// <summary>
        /// Loads a survey together with its linked questions, their categories, translations and
        /// answer types through the helper, then maps the whole graph in a single call.
        /// </summary>
        public async Task<QuestionnaireModel> GetByID(int id)
        {
            var entityDb = await GetSurveyTByID(id);
            return _mapper.Map<SurveyT, QuestionnaireModel>(entityDb);
        }


        /// <summary>
        /// Insert and update both delegate to the upsert, so whether a row already exists with the
        /// model's SurveyK decides which path runs, not which of these two methods is called.
        /// </summary>
        public async Task InsertAsync(QuestionnaireModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }

        public async Task UpdateAsync(QuestionnaireModel entityToUpdate)
        {
            await UpsertAsync(entityToUpdate);
        }

        /// <summary>
        /// SurveyK must be populated in the model data.
        /// </summary>

        public async Task UpsertAsync(QuestionnaireModel entityToUpsert)
        {
            // When the key matches a row, the model is mapped onto the tracked entity so that
            // change tracking saves only the columns that differ.
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var objDb = await context.SurveyTs
                .SingleOrDefaultAsync(p => p.SurveyK == entityToUpsert.SurveyK);

            if (objDb != null)
            {
                _mapper.Map(entityToUpsert, objDb);
                await context.SaveChangesAsync();
                return;
            }

            // No row had this SurveyK, so a mapped copy is inserted. After the save, the
            // database-generated SurveyK is written back to the model, which lets the caller use
            // the new key straight away.
            var objToInsert = _mapper.Map<QuestionnaireModel, SurveyT>(entityToUpsert);
            context.SurveyTs.Add(objToInsert);
            await context.SaveChangesAsync();
            entityToUpsert.SurveyK = objToInsert.SurveyK;
        }

        public async Task DeleteAsync(QuestionnaireModel entityToDelete)
        {
            // Looks up the tracked row by SurveyK and removes it. Only the survey row is removed
            // here; the code does nothing explicit about related link rows.
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var objDb = await context.SurveyTs
                .SingleOrDefaultAsync(p => p.SurveyK == entityToDelete.SurveyK);

            context.SurveyTs.Remove(objDb);
            await context.SaveChangesAsync();
        }

        /// <summary>
        /// Creates a new survey with a unique name and copies every question link of the source
        /// survey into it, keeping each QuesK and SeqInSurvey.
        /// </summary>
        public async Task CopyAsync(QuestionnaireModel entityToCopy)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            // Copy the survey header
            var newName = StringUtil.AppendCopyNumber(entityToCopy.Text, context.SurveyTs.Select(t => t.Text).ToArray());

            var objToCopy = await context.SurveyTs
                .SingleOrDefaultAsync(p => p.SurveyK == entityToCopy.SurveyK);

            // Only Text and a UTC LastChanged are set on the new header; the source survey's other
            // columns are not copied.
            var objNew = new SurveyT
            {
                Text = newName,
                LastChanged = DateTime.UtcNow
            };
            context.SurveyTs.Add(objNew);
            // The header must be saved first so that objNew.SurveyK holds its generated key before
            // the copied links refer to it.
            await context.SaveChangesAsync();

            foreach (var obj in context.SurveyQuesRs.Where(sqr => sqr.SurveyK == objToCopy.SurveyK))
            {
                context.SurveyQuesRs.Add(new SurveyQuesR
                {
                    QuesK = obj.QuesK,
                    SurveyK = objNew.SurveyK,
                    SeqInSurvey = obj.SeqInSurvey
                });
            }

            // A second save writes all the copied links together, after the new header already
            // exists.
            await context.SaveChangesAsync();
        }

        /// <summary>
        /// Rewrites SeqInSurvey for one survey so that links run 1, 2, 3 and so on. They are
        /// ordered by category Seq first and by the current SeqInSurvey within a category. For
        /// example, links (category 2, seq 1), (category 1, seq 5) and (category 1, seq 3) are
        /// ordered as (1,3), (1,5), (2,1) and get 1, 2 and 3.
        /// </summary>
        public async Task RenumberSequence(QuestionnaireModel entity)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var links = await context.SurveyQuesRs.Where(sq => sq.SurveyK == entity.SurveyK)
                .Include(q => q.QuesKNavigation)
                    .ThenInclude(c => c.CategoryKNavigation)
                .Include(q => q.QuesKNavigation)
                    .ThenInclude(a => a.AnsTypeKNavigation)
                .OrderBy(c => c.QuesKNavigation.CategoryKNavigation.Seq)
                    .ThenBy(sq => sq.SeqInSurvey)
                .ToListAsync();
            // The counter is a byte to match the type that SeqInSurvey is assigned from; it starts
            // at 1 for the first link in the sorted order.
            byte seq = 1;
            foreach (var link in links)
            {
                link.SeqInSurvey = seq++;
            }

            // The links were loaded with tracking, so this single save writes every renumbered
            // sequence.
            await context.SaveChangesAsync();
        }

        /// <summary>
        /// Counts answers recorded under the survey by walking from its offices to their races,
        /// then to the person-race rows, then to each row's answers. It returns 0 for a null model
        /// or an unknown SurveyK.
        /// </summary>
        public async Task<int> GetAnsweredCount(QuestionnaireModel entity)
        {
            if (entity == null) return 0;

            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);
            // The include path is a string so that the whole chain down to AnsTs loads in one
            // query; without it the SelectMany below would find empty collections.
            var survey = await context.SurveyTs.Where(x=> x.SurveyK == entity.SurveyK)
                .Include("OfficeTs.RaceTs.PersTRaceKNavigations.AnsTs")
                .AsNoTracking()
                .FirstOrDefaultAsync();
            if (survey == null) return 0;

            var answers = survey.OfficeTs.SelectMany(x => x.RaceTs).SelectMany(x => x.PersTRaceKNavigations).SelectMany(x => x.AnsTs).ToList();

            return answers.Count();
        }

        #region Questionnaire Question Link


        /// <summary>
        /// Returns the question links of one survey in SeqInSurvey order. Each link comes with its
        /// question, the question's category and their translation rows, so callers can show
        /// localized text without further queries.
        /// </summary>
        public async Task<IEnumerable<QuestionnaireQuestionLinkModel>> GetLinksBySurveyK(int surveyK)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var surveyQuestions = await context.SurveyQuesRs
                .Where(sq => sq.SurveyK == surveyK)
                .Include(q => q.QuesKNavigation)
                    .ThenInclude(c => c.CategoryKNavigation)
                        .ThenInclude(c => c.CategoryLs)
                            .ThenInclude(l => l.TranslationDataT)
                .Include(q => q.QuesKNavigation)
                    .ThenInclude(a => a.QuesLs)
                        .ThenInclude(l => l.TranslationDataTNavigation)
                .OrderBy(sq => sq.SeqInSurvey)
                .ToListAsync();

            return _mapper.Map<List<SurveyQuesR>, IEnumerable<QuestionnaireQuestionLinkModel>>(surveyQuestions);


        }


        /// <summary>
        /// A link is identified by the pair of SurveyK and QuesK, not by SurveyQuesK. Upserting an
        /// existing pair updates that row. A new pair is inserted, and its generated SurveyQuesK is
        /// copied back to the model.
        /// </summary>
        public async Task UpsertLinkAsync(QuestionnaireQuestionLinkModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var objDb = await context.SurveyQuesRs.SingleOrDefaultAsync(p => p.SurveyK == entityToUpsert.SurveyK && p.QuesK == entityToUpsert.QuesK);

            if (objDb != null)
            {
                _mapper.Map(entityToUpsert, objDb);
                await context.SaveChangesAsync();
                return;
            }

            var objToInsert = _mapper.Map<QuestionnaireQuestionLinkModel, SurveyQuesR>(entityToUpsert);
            context.SurveyQuesRs.Add(objToInsert);
            await context.SaveChangesAsync();
            entityToUpsert.SurveyQuesK = objToInsert.SurveyQuesK;
        }

        public async Task DeleteLinksAsync(QuestionnaireQuestionLinkModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            // The delete also finds the row by the pair of SurveyK and QuesK, so SurveyQuesK on
            // the model is ignored here.
            var objDb = await context.SurveyQuesRs.SingleOrDefaultAsync(p => p.SurveyK == entityToDelete.SurveyK && p.QuesK == entityToDelete.QuesK);
            context.SurveyQuesRs.Remove(objDb);
            await context.SaveChangesAsync();
        }
        #endregion

        #region Notes 

        /// <summary>
        /// Retrieve a single note.
        /// </summary>
        public async Task<NoteModel> GetQuestionnaireNoteById(int noteK)
        {
            // Loads the note with its language rows, its author and the author's type, position,
            // onboarding status and candidate type, its candidate, and its question with the
            // question's category and translations. This is the same graph that both
            // GetQuestionnaireNotes overloads load.
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var noteDbObj = await context.NoteTs
                .Include(x => x.NoteLs)
                    .ThenInclude(x => x.TranslationDataT)
                .Include(x => x.AuthKNavigation)
                    .ThenInclude(p=> p.PersActiveTypeKNavigation)
                .Include(x => x.AuthKNavigation)
                    .ThenInclude(p => p.StaffPositionKNavigation)
                .Include(x => x.AuthKNavigation)
                    .ThenInclude(p => p.StaffOnboardingStatusKNavigation)
                .Include(x => x.AuthKNavigation)
                    .ThenInclude(p => p.CandidateTypeKNavigation)
                .Include(x => x.CanKNavigation)
                .Include(x => x.QuesKNavigation)
                    .ThenInclude(x => x.QuesLs)
                        .ThenInclude(x => x.TranslationDataTNavigation)
                .Include(x => x.QuesKNavigation)
                    .ThenInclude(x => x.CategoryKNavigation)
                        .ThenInclude(x => x.CategoryLs)
                            .ThenInclude(x => x.TranslationDataT)
                .FirstOrDefaultAsync(n => n.NoteK == noteK);

            return _mapper.Map<NoteT, NoteModel>(noteDbObj);
        }

        /// <summary>
        /// Returns every note about one candidate, matched on CanK, across all questions. Notes are
        /// sorted by SortOrder ascending, and within equal SortOrder the newest AuthDate comes
        /// first.
        /// </summary>
        public async Task<IEnumerable<NoteModel>> GetQuestionnaireNotes(int persK)
        {
            try
            {
                using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

                var noteDbObj = await context.NoteTs
                    .Where(n => n.CanK == persK)
                    .Include(x => x.NoteLs)
                        .ThenInclude(x => x.TranslationDataT)
                    .Include(x => x.AuthKNavigation)
                        .ThenInclude(p => p.PersActiveTypeKNavigation)
                    .Include(x => x.AuthKNavigation)
                        .ThenInclude(p => p.StaffPositionKNavigation)
                    .Include(x => x.AuthKNavigation)
                        .ThenInclude(p => p.StaffOnboardingStatusKNavigation)
                    .Include(x => x.AuthKNavigation)
                        .ThenInclude(p => p.CandidateTypeKNavigation)
                    .Include(x => x.CanKNavigation)
                    .Include(x => x.QuesKNavigation)
                        .ThenInclude(x => x.QuesLs)
                            .ThenInclude(x => x.TranslationDataTNavigation)
                    .Include(x => x.QuesKNavigation)
                        .ThenInclude(x => x.CategoryKNavigation)
                            .ThenInclude(x => x.CategoryLs)
                                .ThenInclude(x => x.TranslationDataT)
                    .AsNoTracking().OrderBy(n => n.SortOrder).ThenByDescending(n => n.AuthDate)
                    .ToListAsync();

                return _mapper.Map<List<NoteT>, IEnumerable<NoteModel>>(noteDbObj);
            }
            catch (Exception exp)
            {
                // Failures are logged through StaticLog and then rethrown, so callers still see
                // the original exception.
                await StaticLog.LogException(exp);
                throw;
            }
        }


        /// <summary>
        /// Same graph and ordering as the single-argument overload, narrowed to one question with
        /// QuesK.
        /// </summary>
        public async Task<IEnumerable<NoteModel>> GetQuestionnaireNotes(int persK, int quesK)
        {
            try
            {
                using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

                var noteDbObj = await context.NoteTs
                    .Where(n => n.CanK == persK && n.QuesK == quesK)
                    .Include(x => x.NoteLs)
                        .ThenInclude(x => x.TranslationDataT)
                    .Include(x => x.AuthKNavigation)
                        .ThenInclude(p => p.PersActiveTypeKNavigation)
                    .Include(x => x.AuthKNavigation)
                        .ThenInclude(p => p.StaffPositionKNavigation)
                    .Include(x => x.AuthKNavigation)
                        .ThenInclude(p => p.StaffOnboardingStatusKNavigation)
                    .Include(x => x.AuthKNavigation)
                        .ThenInclude(p => p.CandidateTypeKNavigation)
                    .Include(x => x.CanKNavigation)
                    .Include(x => x.QuesKNavigation)
                        .ThenInclude(x => x.QuesLs)
                            .ThenInclude(x => x.TranslationDataTNavigation)
                    .Include(x => x.QuesKNavigation)
                        .ThenInclude(x => x.CategoryKNavigation)
                            .ThenInclude(x => x.CategoryLs)
                                .ThenInclude(x => x.TranslationDataT)
                    .AsNoTracking().OrderBy(n => n.SortOrder).ThenByDescending(n => n.AuthDate)
                    .ToListAsync();

                return _mapper.Map<List<NoteT>, IEnumerable<NoteModel>>(noteDbObj);
            }
            catch (Exception exp)
            {
                await StaticLog.LogException(exp);
                throw;
            }
        }

        /// <summary>
        /// When no note has this NoteK, the note is inserted in two passes. Otherwise the model is
        /// mapped onto the tracked note, saved, and the generated keys of the language rows are
        /// copied back into the model.
        /// </summary>
        public async Task UpsertAsync(NoteModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var objToUpsert = await context.NoteTs
                .SingleOrDefaultAsync(p => p.NoteK == entityToUpsert.NoteK);

            if (objToUpsert == null)
            {
                // Languages are set aside and cleared before mapping, so the first insert writes
                // only the note row and yields NoteK before any language row needs it.
                var saveLanguages = entityToUpsert.Languages;
                entityToUpsert.Languages = null;
                var objToInsert = _mapper.Map<NoteModel, NoteT>(entityToUpsert);
                context.NoteTs.Add(objToInsert);
                await context.SaveChangesAsync();
                entityToUpsert.NoteK = objToInsert.NoteK;
                entityToUpsert.Languages = saveLanguages;
                // Each restored language is stamped with the new NoteK, both on itself and on its
                // translation data as ObjectIntK, so that the rows written on the second pass
                // point at this note.
                foreach (var language in entityToUpsert.Languages)
                {
                    language.NoteK = objToInsert.NoteK;
                    language.TranslationNoteTextData.ObjectIntK = objToInsert.NoteK;
                }
                // The recursive call now finds the saved note and takes the update path, which
                // maps and saves the language rows and then copies their keys back.
                await UpsertAsync(entityToUpsert);
                return;
            }

            _mapper.Map(entityToUpsert, objToUpsert);
            context.NoteTs.Update(objToUpsert);
            // The loaded note is tracked, so Update marks it Modified and the save runs. The check
            // skips saving only if the entry is marked Added.
            if (context.Entry(objToUpsert).State != EntityState.Added)
            {
                await context.SaveChangesAsync();

                foreach (var language in entityToUpsert.Languages)
                {
                    // First throws if the saved note has no language row for a culture present in
                    // the model, so every model language must be matched by a saved row.
                    var noteLdb = objToUpsert.NoteLs.First(x => x.CultureInfoK == language.CultureInfoK);
                    language.NoteTranslationK = noteLdb.NoteTranslationK;
                    language.TranslationNoteTextData.TranslationDataK = noteLdb.TranslationDataT.TranslationDataK;
                }
            }
        }
        #endregion
        #region Work flow

        /// <summary>
        /// Fetches all of the person's notes in one query, then gives each survey answer the notes
        /// with its QuesK. An answer with no notes gets an empty list, and the notes keep the
        /// SortOrder and AuthDate order of the query.
        /// </summary>
        public async Task LoadNotesForSurveyQuestions(PersonModel person)
        {
            var notes = (await GetQuestionnaireNotes(person.PersK)).ToList();

            foreach (var qa in person.SurveyQuesAnswers)
            {
                qa.Notes = notes.Where(x => x.QuesK == qa.QuesK).ToList();
            }

        }

        /// <summary>
        /// Move all the comments that were relating to the panel decision to the 'retired question'.
        /// </summary>
        public async Task ArchivePanelComments(int persK)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            // The {0} placeholder is passed to ExecuteSqlRawAsync, which sends persK as a database
            // parameter instead of writing it into the SQL text. The statement changes only notes
            // for this candidate whose QuesK is 8, setting them to 12.
            var sql = "UPDATE NoteT set QuesK=12 where QuesK=8 and CanK={0}";
            await context.Database.ExecuteSqlRawAsync(sql, persK);
        }
        #endregion
        #region Answers

        /// <summary>
        /// Same pattern as the survey query: an optional predicate, eager loads named in a
        /// comma-separated string with empty entries skipped, an untracked read, and a mapping to
        /// answer models.
        /// </summary>
        public async Task<IEnumerable<QuestionnaireAnswerModel>> GetAsync(Expression<Func<AnsT, bool>>? filter = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            IQueryable<AnsT> query = context.AnsTs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var answers = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<AnsT>, IEnumerable<QuestionnaireAnswerModel>>(answers);
        }


        /// <summary>
        /// Follows the same two-pass insert as the note upsert, keyed by AnsK. The answer row is
        /// saved without its language rows, the new AnsK is stamped on each language and on its
        /// translation data as ObjectIntK, and then the recursive call saves the languages and
        /// copies their keys back.
        /// </summary>
        public async Task UpsertAsync(QuestionnaireAnswerModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            try
            {
                var objDb = await context.AnsTs
                    .SingleOrDefaultAsync(x => x.AnsK == entityToUpsert.AnsK);

                if (objDb == null)
                {
                    var saveLanguages = entityToUpsert.Languages;
                    entityToUpsert.Languages = null;
                    var objToInsert = _mapper.Map<QuestionnaireAnswerModel, AnsT>(entityToUpsert);
                    context.AnsTs.Add(objToInsert);
                    await context.SaveChangesAsync();
                    entityToUpsert.AnsK = objToInsert.AnsK;
                    entityToUpsert.Languages = saveLanguages;
                    foreach (var language in entityToUpsert.Languages)
                    {
                        language.AnsK = objToInsert.AnsK;
                        language.TranslationAnsTextData.ObjectIntK = objToInsert.AnsK;
                    }
                    await UpsertAsync(entityToUpsert);
                    return;
                }

                _mapper.Map(entityToUpsert, objDb);
                context.AnsTs.Update(objDb);
                if (context.Entry(objDb).State != EntityState.Added)
                {
                    await context.SaveChangesAsync();

                    // First throws if the saved answer lacks a language row for any culture in the
                    // model.
                    foreach (var language in entityToUpsert.Languages)
                    {
                        var savedLanguage = objDb.AnsLs.First(x => x.CultureInfoK == language.CultureInfoK);
                        language.AnsTranslationK = savedLanguage.AnsTranslationK;
                        language.TranslationAnsTextData.TranslationDataK = savedLanguage.TranslationDataT.TranslationDataK;
                    }
                }
            }
            catch (Exception exp)
            {
                // Every failure in this upsert, including one from the recursive second pass, is
                // logged before it is rethrown.
                await StaticLog.LogException(exp);
                throw;
            }
        }


        /// <summary>
        /// The row to delete is found by the pair of CanK and QuesK, not by AnsK.
        /// SingleOrDefaultAsync throws if more than one answer matches the pair, and nothing is
        /// removed when none matches.
        /// </summary>
        public async Task Delete(QuestionnaireAnswerModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var objDb = await context.AnsTs
                .Where(x => x.CanK == entityToDelete.CanK && x.QuesK == entityToDelete.QuesK)
                .SingleOrDefaultAsync();

            if (objDb != null)
            {
                context.AnsTs.Remove(objDb);
                context.SaveChanges();
            }
        }


        #endregion
        #region Answer Types

        /// <summary>
        /// Reads answer types with an optional predicate and comma-separated eager loads,
        /// untracked, and maps them to models.
        /// </summary>
        public async Task<IEnumerable<QuestionnaireAnswerTypeModel>> GetAsync(Expression<Func<AnsTypeNT, bool>>? filter = null, string includeProperties = "")
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            IQueryable<AnsTypeNT> query = context.AnsTypeNTs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var answerTypes = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<AnsTypeNT>, IEnumerable<QuestionnaireAnswerTypeModel>>(answerTypes);
        }

        /// <summary>
        /// Answer types have no language rows. An insert saves the mapped row and copies back
        /// AnsTypeK, and then the recursive call reloads that row and maps the model onto it once
        /// more through the update path.
        /// </summary>
        public async Task UpsertAsync(QuestionnaireAnswerTypeModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var objToUpsert = await context.AnsTypeNTs
                .SingleOrDefaultAsync(x => x.AnsTypeK == entityToUpsert.AnsTypeK);

            if (objToUpsert == null)
            {
                objToUpsert = _mapper.Map<QuestionnaireAnswerTypeModel, AnsTypeNT>(entityToUpsert);
                context.AnsTypeNTs.Add(objToUpsert);
                await context.SaveChangesAsync();
                entityToUpsert.AnsTypeK = objToUpsert.AnsTypeK;
                await UpsertAsync(entityToUpsert);
                return;
            }

            _mapper.Map(entityToUpsert, objToUpsert);
            context.AnsTypeNTs.Update(objToUpsert);
            if (context.Entry(objToUpsert).State != EntityState.Added)
            {
                await context.SaveChangesAsync();
            }
        }

        #endregion


        /// <summary>
        /// Static because it uses no instance state. It owns its context and returns a tracked
        /// graph; that context is disposed as soon as the method returns.
        /// </summary>
        private static async Task<SurveyT> GetSurveyTByID(int id)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            return await context.SurveyTs
                            .Where(x => x.SurveyK == id)
                            .Include(x => x.SurveyQuesRs)
                                .ThenInclude(x => x.QuesKNavigation)
                                    .ThenInclude(x => x.CategoryKNavigation)
                                        .ThenInclude(x => x.CategoryLs)
                                            .ThenInclude(x => x.TranslationDataT)
                            .Include(x => x.SurveyQuesRs)
                                .ThenInclude(x => x.QuesKNavigation)
                                    .ThenInclude(x => x.QuesLs)
                                        .ThenInclude(x => x.TranslationDataTNavigation)
                            .Include(x => x.SurveyQuesRs)
                                .ThenInclude(x => x.QuesKNavigation)
                                    .ThenInclude(x => x.AnsTypeKNavigation)
                            .SingleOrDefaultAsync();//If there are no records found, the data I get is null. 
        }

        #region Questionnaire Content

        /// <summary>
        /// Each filter in the list adds another Where, so the predicates combine with AND. A null
        /// or empty list returns every content row.
        /// </summary>
        public async Task<IEnumerable<QuestionnaireContentModel>> GetAsync(List<Expression<Func<QuestionnaireContentT, bool>>>? filterList = null, string includeProperties = "")
        {

            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            IQueryable<QuestionnaireContentT> query = context.QuestionnaireContentTs;

            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }

            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var contents = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<QuestionnaireContentT>, IEnumerable<QuestionnaireContentModel>>(contents);
        }

        /// <summary>
        /// Inserts a mapped copy when no row has this QuestionnaireContentK. Otherwise it maps onto
        /// the existing row and stamps ModifiedDateTime in UTC; the stamp is set only on this
        /// update path.
        /// </summary>
        public async Task UpsertAsync(QuestionnaireContentModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var objDb = await context.QuestionnaireContentTs
                .Where(x => x.QuestionnaireContentK == entityToUpsert.QuestionnaireContentK)
                .SingleOrDefaultAsync();

            if (objDb == null)
            {
                objDb = _mapper.Map<QuestionnaireContentModel, QuestionnaireContentT>(entityToUpsert);
                context.QuestionnaireContentTs.Add(objDb);
            }
            else
            {
                _mapper.Map(entityToUpsert, objDb);
                objDb.ModifiedDateTime = DateTime.UtcNow;
                context.QuestionnaireContentTs.Update(objDb);
            }
            // After Add the entry is Added and after Update it is Modified, so in both paths the
            // entry is not Unchanged and the save runs.
            if (context.Entry(objDb).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Removes the row with this QuestionnaireContentK and does nothing when no row matches.
        /// </summary>
        public async Task Delete(QuestionnaireContentModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var objDb = await context.QuestionnaireContentTs
                .Where(x => x.QuestionnaireContentK == entityToDelete.QuestionnaireContentK)
                .SingleOrDefaultAsync();

            if (objDb != null)
            {
                context.QuestionnaireContentTs.Remove(objDb);
                context.SaveChanges();
            }
        }

        #endregion

        #region Questionnaire Agreement Term

        /// <summary>
        /// Works like the content query: the list's filters combine with AND, and a null or empty
        /// list returns every agreement term.
        /// </summary>
        public async Task<IEnumerable<QuestionnaireAgreementTermModel>> GetAsync(List<Expression<Func<QuestionnaireAgreementTermT, bool>>>? filterList = null, string includeProperties = "")
        {

            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            IQueryable<QuestionnaireAgreementTermT> query = context.QuestionnaireAgreementTermTs;

            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }

            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var agreementTerms = await query.AsNoTracking().ToListAsync();

            return _mapper.Map<List<QuestionnaireAgreementTermT>, IEnumerable<QuestionnaireAgreementTermModel>>(agreementTerms);
        }

        /// <summary>
        /// Same insert-or-update shape as the content upsert: an insert maps a new row, an update
        /// maps onto the loaded row and stamps ModifiedDateTime in UTC, and the save runs whenever
        /// the entry is not Unchanged.
        /// </summary>
        public async Task UpsertAsync(QuestionnaireAgreementTermModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var objDb = await context.QuestionnaireAgreementTermTs
                .Where(x => x.QuestionnaireAgreementTermK == entityToUpsert.QuestionnaireAgreementTermK)
                .SingleOrDefaultAsync();

            if (objDb == null)
            {
                objDb = _mapper.Map<QuestionnaireAgreementTermModel, QuestionnaireAgreementTermT>(entityToUpsert);
                context.QuestionnaireAgreementTermTs.Add(objDb);
            }
            else
            {
                _mapper.Map(entityToUpsert, objDb);
                objDb.ModifiedDateTime = DateTime.UtcNow;
                context.QuestionnaireAgreementTermTs.Update(objDb);
            }
            if (context.Entry(objDb).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Removes the agreement term with this key and does nothing when none exists.
        /// </summary>
        public async Task Delete(QuestionnaireAgreementTermModel entityToDelete)
        {
            using var context = DbContextFactory.NewContext<VGContext>(commandTimeOut);

            var objDb = await context.QuestionnaireAgreementTermTs
                .Where(x => x.QuestionnaireAgreementTermK == entityToDelete.QuestionnaireAgreementTermK)
                .SingleOrDefaultAsync();

            if (objDb != null)
            {
                context.QuestionnaireAgreementTermTs.Remove(objDb);
                context.SaveChanges();
            }
        }

        #endregion
    }
}
