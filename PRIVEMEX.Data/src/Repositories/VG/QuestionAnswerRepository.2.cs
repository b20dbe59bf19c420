using AutoMapper;
using PRIVEMEX.Data.Db;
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
    public partial class QuestionAnswerRepository : GenericRespository<VG_Context>, IQuestionAnswerRepository
    {
        /// <summary>
        /// Set once by the constructor, which throws when no mapper is given, so it is never null
        /// after construction.
        /// </summary>
        IMapper mapper = null;

        #region CTOR ======================================================================================================
        /// <summary>
        /// The mapper is required because every method here converts between models and entity
        /// rows.
        /// </summary>
        public QuestionAnswerRepository(VG_Context context, IMapper mapper) : base(context) 
        { 
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================

        /// <summary>
        /// Returns null when no row has this QuestK. The tag lookup still runs in that case, but
        /// its result is dropped.
        /// </summary>
        public async Task<QuestionAnswerModel> GetByIDAsync(int id)
        {
            // We need to look up a question.  Fortunatly we don't have to join because question data is all in the
            // question token.
            QuestionAnswerModel model = null! ;
            // AsNoTracking keeps the fetched row out of the change tracker, so a later upsert of a
            // mapped copy with the same key does not clash with a tracked instance.
            QuestionAnswerN quesT = await context.QuestionAnswerN.Where(a => a.QuestK == id)
                .AsNoTracking().FirstOrDefaultAsync();

            // Only the question row is mapped here. Tags are attached separately below, not
            // through a navigation include.
            if (quesT != null) model = mapper.Map<QuestionAnswerModel>(quesT);

            // Now go look up the tags
            var tagT = GetAsync(filterList: new List<Expression<Func<QuestionAnswerTagT, bool>>> { s => s.QuestK == id }).Result;
            // Tags are attached only when the question exists. A question with no tags gets an
            // empty list rather than null.
            if (model != null) model.QuestionAnswerTags = tagT.ToList();

            return model;
        }






        // =========================================================================================================
        // NOTE:: DON'T try to update the navigation properties.  You'll get an exception when you try to insert
        //        new data.
        // =========================================================================================================
        public async Task UpsertAsync(QuestionAnswerModel entityToUpsert)
        {
            // insert/update the quesT
            var newQuesT = mapper.Map<QuestionAnswerN>(entityToUpsert);

            // insert/update the quesT.
            await UpsertAsync(newQuesT);

            // Make sure the in-app object has the new ID
            entityToUpsert.QuestK = newQuesT.QuestK;

            // Now add in all of the tags that are included in this question.
            if (entityToUpsert.QuestionAnswerTags != null)
            {
                // Tags are written one at a time after the question, because a new tag needs the
                // question's key, which is only known once the question is saved.
                foreach (QuestionAnswerTagModel tagModel in entityToUpsert.QuestionAnswerTags)
                {
                    // For insert, the QuestRK = -1.  We will replace this with the valid ID.
                    if (tagModel.QuestK <= 0) tagModel.QuestK = newQuesT.QuestK;

                    // Each tag goes through its own upsert, so tags already stored are updated and
                    // new ones are inserted.
                    await UpsertAsync(tagModel);
                }
            }
        }


        /// <summary>
        /// A null argument is ignored rather than rejected.
        /// </summary>
        public async Task DeleteAsync(QuestionAnswerModel entityToDelete) 
        {
            // Tags are deleted before the question so that no tag row is left pointing at a
            // removed question.
            if (entityToDelete != null)
            {
                // First, delete any tags that this question may have
                if (entityToDelete.QuestionAnswerTags != null && entityToDelete.QuestionAnswerTags.Count > 0)
                {
                    // Only the tags carried on the model are deleted. Tag rows in the database
                    // that are not in this list are left alone.
                    foreach (QuestionAnswerTagModel tagModel in entityToDelete.QuestionAnswerTags)
                    {
                        // Each delete is awaited in turn, so tags are removed one after another.
                        await DeleteAsync(tagModel);
                    }
                }

                // Then, delete the question itself
                var quesT = mapper.Map<QuestionAnswerN>(entityToDelete);
                // The question is deleted through a mapped entity, so only its key needs to be
                // correct.
                await DeleteAsync(quesT);
            }
        }











        // now for the synchronous invocations that some must have
        public void Upsert (QuestionAnswerModel entityToUpsert) => this.UpsertAsync(entityToUpsert).Wait();
        /// <summary>
        /// Blocks the calling thread until the async query finishes. Any failure arrives wrapped in
        /// an AggregateException.
        /// </summary>
        public IEnumerable<QuestionAnswerModel> Get(List<Expression<Func<QuestionAnswerN, bool>>> filterList = null, string includeProperties = "") => GetAsync(filterList, includeProperties).Result;

    }
}
