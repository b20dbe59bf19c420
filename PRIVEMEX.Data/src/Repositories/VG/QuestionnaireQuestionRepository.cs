/*
 * Reads and writes questionnaire questions (QuesT rows), creating a new VGContext inside each
 * method and returning AutoMapper-mapped models. Get blocks on GetAsync, and the read methods
 * return mapped lists. Inserts and updates both go through UpsertAsync, which looks the row up by
 * QuesK and either updates it or adds it, then calls itself again to save its languages. Survey
 * and candidate lookups reach questions through the SurveyQuesRs link table and answer rows
 * (AnsTs).
 */
using AutoMapper;
using System.Collections.Generic;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Db._Customization.Contexts;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Linq;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IQuestionnaireQuestionRepository
    {
        Task Delete(QuestionnaireQuestionModel entityToDelete);
        IEnumerable<QuestionnaireQuestionModel> Get(Expression<Func<QuesT, bool>> filter = null, string includeProperties = "");
        Task<IEnumerable<QuestionnaireQuestionModel>> GetAsync(Expression<Func<QuesT, bool>> filter = null, string includeProperties = "");
        QuestionnaireQuestionModel GetByID(int id);
        Task<IEnumerable<QuestionnaireQuestionModel>> GetQuestionsForSurveyK(int surveyK, bool publicOnly = true);
        Task<IEnumerable<QuestionnaireModel>> GetQuestionnairesForQuesK(int questK);
        Task<IEnumerable<PersonModel>> GetCandiatesForQuesK(int questK);
        Task InsertAsync(QuestionnaireQuestionModel entityToInsert);
        Task UpdateAsync(QuestionnaireQuestionModel entityToUpdate);
        Task UpsertAsync(QuestionnaireQuestionModel entityToUpsert);
    }

    public partial class QuestionnaireQuestionRepository : IQuestionnaireQuestionRepository
    {
        internal readonly IMapper _mapper;

        public QuestionnaireQuestionRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        public IEnumerable<QuestionnaireQuestionModel> Get(
            Expression<Func<QuesT, bool>> filter = null,
            string includeProperties = "" )
        {
            // Runs GetAsync on the thread pool and blocks the calling thread until the query and
            // mapping finish, so synchronous callers get the same result.
            return Task.Run(async () =>
            {
                return await GetAsync(filter, includeProperties);
            }).GetAwaiter().GetResult();
        }

        public async Task<IEnumerable<QuestionnaireQuestionModel>> GetAsync(
            Expression<Func<QuesT, bool>> filter = null,
            string includeProperties = "" )
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>();
            // With a null filter and an empty includeProperties, the query stays unfiltered and
            // every QuesT row is returned.
            IQueryable<QuesT> query = context.QuesTs;

            if (filter != null)
                query = query.Where( filter );

            if (!string.IsNullOrEmpty(includeProperties))
            {
                // includeProperties is a comma-separated list of navigation paths;
                // "CategoryKNavigation,AnsTypeKNavigation" gives two Include calls, and empty
                // segments from ",," are dropped. Segments are not trimmed, so a space after a
                // comma stays part of the name.
                foreach (var includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }
            // The rows are read without change tracking, because the context is disposed when the
            // method returns.
            List<QuesT> results = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<QuesT>, IEnumerable<QuestionnaireQuestionModel>>(results);
        }

        public QuestionnaireQuestionModel GetByID(int id)
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>();
            // SingleOrDefault yields null when no row has this QuesK, and that null goes straight
            // to the mapper. It throws if two rows match.
            var query = context.QuesTs
                .Where(p => p.QuesK == id)
                .Include(x => x.CategoryKNavigation)
                .Include(x => x.AnsTypeKNavigation)
                    .AsNoTracking()
                    .SingleOrDefault();
            return _mapper.Map<QuesT, QuestionnaireQuestionModel>(query);
        }

        public async Task InsertAsync( QuestionnaireQuestionModel entityToInsert)
        {
            await UpsertAsync(entityToInsert);
        }

        public async Task UpdateAsync( QuestionnaireQuestionModel entityToUpdate )
        {
            await UpsertAsync(entityToUpdate);
        }
        
        public async Task UpsertAsync(QuestionnaireQuestionModel entityToUpsert )
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>();
            // A new model whose QuesK matches no row, such as 0, takes the insert branch. A
            // matching key takes the update path below.
            var existing = await context.QuesTs.SingleOrDefaultAsync( p => p.QuesK == entityToUpsert.QuesK );
            if( existing == null )
            {
                // Languages are detached before mapping, so the first save inserts only the
                // question row; they are put back, carrying the new QuesK, and saved by the update.
                var saveLanguages = entityToUpsert.Languages;
                entityToUpsert.Languages = null;
                var objToInsert = _mapper.Map<QuesT>(entityToUpsert);
                context.QuesTs.Add(objToInsert);
                await context.SaveChangesAsync();
                // After the save, objToInsert carries the key that the insert assigned. It is
                // copied back so that the caller's model and its languages refer to the stored
                // row.
                entityToUpsert.QuesK = objToInsert.QuesK;
                entityToUpsert.Languages = saveLanguages;
                // Each language row and its two translation records get the new key, so the update
                // pass links them to the inserted question.
                foreach (var language in entityToUpsert.Languages)
                {
                    language.QuesK = objToInsert.QuesK;
                    language.TranslationTextData.ObjectIntK = objToInsert.QuesK;
                    language.TranslationEmptyMsgData.ObjectIntK = objToInsert.QuesK;
                }
                // This second call opens a new context and finds the row that was just inserted.
                // It therefore takes the update branch and maps the restored languages onto it,
                // and the recursion ends after one level.
                await UpsertAsync(entityToUpsert);
                return;
            }
            // Mapping onto the tracked entity lets SaveChangesAsync write only the columns the
            // change tracker sees as modified.
            _mapper.Map(entityToUpsert, existing);
            await context.SaveChangesAsync();
        }

        public async Task Delete( QuestionnaireQuestionModel entityToDelete )
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>();
            // The row is loaded through this context first, because Remove needs an entity that
            // this context tracks.
            var existing = await context.QuesTs.SingleOrDefaultAsync(p => p.QuesK == entityToDelete.QuesK);
            context.QuesTs.Remove( existing );
            await context.SaveChangesAsync();
        }

        /// <summary>
        /// Get questions with pks and weights and categories
        /// </summary>
        public async Task<IEnumerable<QuestionnaireQuestionModel>> GetQuestionsForSurveyK(int surveyK, bool publicOnly = true )
        {
            var results = await GetQuesTsBySurveyK(surveyK, publicOnly);
            // ToList materializes the mapped sequence, so enumerating the result later runs no
            // further mapping.
            return _mapper.Map<IEnumerable<QuesT>, IEnumerable<QuestionnaireQuestionModel>>(results).ToList();
        }

        public async Task<IEnumerable<QuestionnaireModel>> GetQuestionnairesForQuesK( int questK )
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>();
            // The query joins surveys to their link rows and keeps those linked to questK, ordered
            // by survey Text.
            var results = await context.SurveyTs
                .Join(context.SurveyQuesRs, s=>s.SurveyK, sqr=>sqr.SurveyK, (s, sqr) => new { s, sqr })
                .Where( w=>w.sqr.QuesK == questK )
                .Select(q => q.s).OrderBy(o=>o.Text)
                .ToListAsync();
            return _mapper.Map<IEnumerable<SurveyT>, IEnumerable<QuestionnaireModel>>(results).ToList();
        }

        public async Task<IEnumerable<PersonModel>> GetCandiatesForQuesK( int questK )
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>();
            // The query selects people whose PersK matches an answer's CanK for this question. A
            // person with several answer rows for the question appears once per row.
            var results = await context.PersTs.Join(context.AnsTs, c => c.PersK, a => a.CanK, (c, a) => new { c, a })
                .Where(x => x.a.QuesK == questK)
                .OrderBy(o=>o.c.LastFirst)
                .Select(x => x.c).ToListAsync();
            return _mapper.Map<IEnumerable<PersT>, IEnumerable<PersonModel>>(results).ToList();
        }

        private static async Task<List<QuesT>> GetQuesTsBySurveyK(int surveyK, bool publicOnly = true)
        {
            using VGContext context = DbContextFactory.NewContext<VGContext>();

            // Questions are kept only when linked to surveyK, with QuesK above 99, and when
            // AnsIsPublic is true unless publicOnly is false. They come back in SeqInSurvey order
            // with answer type, languages and their translation data, category and weight loaded.
            var results = await context.QuesTs
                .Join(context.SurveyQuesRs, q => q.QuesK, sqr => sqr.QuesK, (q, sqr) => new { q, sqr })
                .Where(sqr => sqr.sqr.SurveyK == surveyK && sqr.q.QuesK > 99 && 
                    (!publicOnly || sqr.q.AnsIsPublic == true))
                .OrderBy(o => o.sqr.SeqInSurvey)
                .Select(sqr => sqr.q)
                .Include( x => x.AnsTypeKNavigation )
                .Include( x => x.QuesLs ).ThenInclude( x => x.TranslationDataTNavigation )
                .Include( x => x.CategoryKNavigation )
                .Include( x => x.WeightKNavigation )
                .ToListAsync();
            return results;
        }
    }
}
