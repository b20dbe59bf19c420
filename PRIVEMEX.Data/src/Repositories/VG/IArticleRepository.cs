/*
 * Declares article storage over ArticleT and its tag, tag-link and language tables, returning
 * model types rather than entities. Many reads come in synchronous and async pairs. Reads take
 * either a list of filter expressions or an ActiveOnly flag that defaults to true. Article upserts
 * and deletes are async only, while tags also have a synchronous Upsert.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IArticleRepository
    {
        Task<IEnumerable<ArticleModel>> GetAsync(List<Expression<Func<ArticleT, bool>>> filterList = null,
                                                string includeProperties = "");
        /// <summary>
        /// ActiveOnly defaults to true in all three list reads, so inactive articles must be asked
        /// for explicitly with false.
        /// </summary>
        Task<IEnumerable<ArticleModel>> GetArticlesAsync(bool ActiveOnly = true);
        IEnumerable<ArticleModel> GetArticles(bool ActiveOnly = true);
        Task<IEnumerable<ArticleLiteModel>> GetArticleLitesAsync(bool ActiveOnly = true);
        Task<IEnumerable<ArticleImageLengthModel>> GetArticleImageLengthsAsync(List<Expression<Func<ArticleT, bool>>> filterList = null,
                                                                                string includeProperties = "");
        /// <summary>
        /// Looks an article up by page name instead of key. The parameter is pageName here and
        /// pagename in the sync twin, which matters for named arguments.
        /// </summary>
        Task<ArticleModel> FindArticleAsync(string pageName, string includeProperties = "");
        ArticleModel FindArticle(string pagename, string includeProperties = "");
        Task<ArticleModel> GetByIDAsync(int articleK, string includeProperties = "");
        ArticleModel GetByID(int articleK, string includeProperties = "");
        Task UpsertAsync(ArticleModel workingOnArticle);
        /// <summary>
        /// DeleteAsync overloads are chosen by argument type: an int key, an ArticleModel or an
        /// ArticleTagModel.
        /// </summary>
        Task DeleteAsync(int articleK);
        Task DeleteAsync(ArticleModel entityToDelete);
        Task DeleteAsync(ArticleTagModel entityToDelete);
        Task UpsertAsync(ArticleTagModel entityToUpsert);
        void Upsert(ArticleTagModel entityToUpsert);
        Task<IEnumerable<ArticleTagModel>> GetArticleTagAsync(List<Expression<Func<ArticleTagT, bool>>> filterList = null,
                                                            string includeProperties = "");
        IEnumerable<ArticleTagModel> GetArticleTag(List<Expression<Func<ArticleTagT, bool>>> filterList = null,
                                                    string includeProperties = "");
        /// <summary>
        /// Returns a PagedResults wrapper. page defaults to 1 and pageSize to 6, so a call with no
        /// paging arguments asks for page 1 with size 6.
        /// </summary>
        Task<PagedResults<ArticleLiteModel>> GetPagedArticleLitesByExpAsync(List<Expression<Func<ArticleT, bool>>> filterList = null,
                                                             string includeProperties = "",
                                                                int page = 1,
                                                                int pageSize = 6);
        /// <summary>
        /// Unlike most reads here, this takes a single optional filter expression rather than a
        /// list.
        /// </summary>
        Task<IEnumerable<ArticleTagArticleLink>> GetArticleTagLinksAsync(Expression<Func<ArticleTagArticleR, bool>> filter = null,
                                                                            string includeProperties = "");
        /// <summary>
        /// Language rows are read through ArticleL expressions, again as a single filter rather
        /// than a list.
        /// </summary>
        Task<IEnumerable<ArticleLanguageModel>> GetArticleLanguagesAsync(Expression<Func<ArticleL, bool>> filter = null,
                                                                         string includeProperties = "");
    }
}
