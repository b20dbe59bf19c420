/*
 * Reads, pages, upserts and deletes articles with their tag links, languages and translation data,
 * mapping between entities and models through the shared IMapper. Every method opens its own
 * VGContext and disposes it in finally, so no tracked entity outlives a call. Synchronous methods
 * run their async counterparts on the thread pool and block for the result. Filters are chained as
 * Where calls and comma-separated include strings become Include calls. Upsert inserts first to
 * get the generated ArticleK, stamps it on languages and tag links, then calls itself to take the
 * update path.
 */
#nullable disable

using System.Linq.Expressions;

using AutoMapper;
using AutoMapper.QueryableExtensions;

using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VgCache;

using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Repositories.VG
{
	public partial class ArticleRepository : IArticleRepository
	{
		#region Dependency injection

		/// <summary>
		/// Shared with the article tag methods of this class, both for mapping loaded entities and
		/// for ProjectTo queries.
		/// </summary>
		internal readonly IMapper _mapper;

		public ArticleRepository(IMapper mapper, PriveMexCacheRepository vgCacheRepository)
		{
			_mapper = mapper;
		}
		#endregion

		public async Task<PagedResults<ArticleLiteModel>> GetPagedArticleLitesByExpAsync(List<Expression<Func<ArticleT, bool>>> filterList = null, string includeProperties = "",
			int page = 1, int pageSize = 6)
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				IQueryable<ArticleT> query = context.ArticleTs;
				//Search Term
				if (filterList != null && filterList.Count > 0)
				{
					// Aggregate chains each filter as another Where, so an article must satisfy
					// all of them.
					query = filterList.Aggregate(query, (current, filter) => current.Where(filter));
				}

				if (!string.IsNullOrEmpty(includeProperties))
				{
					query = includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Aggregate(query, (current, includeProperty) => current.Include(includeProperty));
				}
				// Newest PublicationDate first; with pageSize 6, page 1 skips 0 and takes 6, page
				// 3 skips 12 and returns rows 13 to 18. ProjectTo selects only what
				// ArticleLiteModel needs in SQL.
				var results = await query
					.OrderByDescending(a => a.PublicationDate)
					.Skip((page - 1) * pageSize)
					.Take(pageSize)
					.ProjectTo<ArticleLiteModel>(_mapper.ConfigurationProvider).ToListAsync();

				// Counts the filtered query without Skip and Take, so TotalCount is the full
				// number of matches; this runs synchronously as a second query.
				var total = query.Count();
				return new PagedResults<ArticleLiteModel>()
				{
					PageSize = pageSize,
					Results = results,
					Page = page,
					TotalCount = total,
				};
			}
			finally
			{
				if (context is not null) { await context.DisposeAsync(); }
			}
		}

		public async Task<IEnumerable<ArticleModel>> GetAsync(List<Expression<Func<ArticleT, bool>>> filterList = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				IQueryable<ArticleT> query = context.ArticleTs;

				//Search Term
				if (filterList != null && filterList.Count > 0)
				{
					foreach (var filter in filterList)
					{
						query = query.Where(filter);
					}
				}

				if (!string.IsNullOrEmpty(includeProperties))
				{
					foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						query = query.Include(includeProperty.Trim());
					}
				}

				var entities = await query.ToListAsync();

				return _mapper.Map<List<ArticleT>, IEnumerable<ArticleModel>>(entities);
			}
			finally
			{
				if (context is not null)
					context.Dispose();
			}
		}

		public IEnumerable<ArticleModel> GetArticles(bool ActiveOnly = true)
		{
			// GetAwaiter().GetResult() rethrows the original exception rather than wrapping it in
			// an AggregateException.
			return Task.Run(async () => await GetArticlesAsync(ActiveOnly)).GetAwaiter().GetResult();
		}

		public async Task<IEnumerable<ArticleModel>> GetArticlesAsync(bool ActiveOnly = true)
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			List<ArticleT> articles;
			try
			{
				IQueryable<ArticleT> query = context.ArticleTs;

				if (ActiveOnly) query = query.Where(a => a.IsActive == true);

				// AsNoTracking returns detached articles; their tag links and tags are attached by
				// hand in the loop below.
				articles = await query.AsNoTracking().ToListAsync();

				foreach (var article in articles)
				{
					// One query per article loads its link rows, then one query per link loads its
					// tag, so round trips grow with articles times links.
					var linklist = context.ArticleTagArticleRs.Where(x => x.ArticleK == article.ArticleK);
					article.ArticleTagArticleRs = await linklist.AsNoTracking().ToListAsync();

					foreach (var tag in article.ArticleTagArticleRs)
					{
						var tags = context.ArticleTagTs.Where(x => x.ArticleTagK == tag.ArticleTagK);
						// FirstOrDefault leaves the navigation null when a link points to no tag
						// row.
						tag.ArticleTagKNavigation = await tags.AsNoTracking().FirstOrDefaultAsync();
					}
				}

				return _mapper.Map<List<ArticleT>, List<ArticleModel>>(articles);
			}
			finally
			{
				if (context is not null)
					context.Dispose();
			}
		}

		public async Task<IEnumerable<ArticleTagArticleLink>> GetArticleTagLinksAsync(Expression<Func<ArticleTagArticleR, bool>> filter = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				IQueryable<ArticleTagArticleR> query = context.ArticleTagArticleRs;

				// A null filter returns every link row; include paths here are used without
				// trimming.
				if (filter != null)
				{
					query = query.Where(filter);
				}

				//Include Properties
				if (!string.IsNullOrEmpty(includeProperties))
				{
					foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						query = query.Include(includeProperty);
					}
				}

				//Execute
				var entities = await query.AsNoTracking().ToListAsync();

				return _mapper.Map<List<ArticleTagArticleR>, IEnumerable<ArticleTagArticleLink>>(entities);
			}
			finally
			{
				if (context is not null)
					context.Dispose();
			}
		}

		public async Task<IEnumerable<ArticleLanguageModel>> GetArticleLanguagesAsync(Expression<Func<ArticleL, bool>> filter = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{

				IQueryable<ArticleL> query = context.ArticleLs;

				// A null filter returns every language row; include paths are used without
				// trimming.
				if (filter != null)
				{
					query = query.Where(filter);
				}

				if (!string.IsNullOrEmpty(includeProperties))
				{
					foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						query = query.Include(includeProperty);
					}
				}

				//Execute
				var entities = await query.AsNoTracking().ToListAsync();

				return _mapper.Map<List<ArticleL>, IEnumerable<ArticleLanguageModel>>(entities);
			}

			finally
			{
				if (context is not null)
					context.Dispose();
			}
		}

		public async Task<IEnumerable<ArticleLiteModel>> GetArticleLitesAsync(bool ActiveOnly = true)
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			List<ArticleT> articles;
			try
			{
				IQueryable<ArticleT> query = context.ArticleTs;

				if (ActiveOnly) query = query.Where(a => a.IsActive == true);

				articles = await query.AsNoTracking().ToListAsync();

				foreach (var article in articles)
				{
					var linklist = context.ArticleTagArticleRs.Where(x => x.ArticleK == article.ArticleK);
					// Here each article's links and their tags come back together in one query per
					// article.
					linklist = linklist.Include(x => x.ArticleTagKNavigation);
					article.ArticleTagArticleRs = await linklist.AsNoTracking().ToListAsync();
				}

				return _mapper.Map<List<ArticleT>, List<ArticleLiteModel>>(articles);
			}
			finally
			{
				if (context is not null)
					context.Dispose();
			}
		}

		public async Task<IEnumerable<ArticleImageLengthModel>> GetArticleImageLengthsAsync(
			List<Expression<Func<ArticleT, bool>>> filterList = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				IQueryable<ArticleT> query = context.ArticleTs;

				//Search Term
				if (filterList != null && filterList.Count > 0)
				{
					foreach (var filter in filterList)
					{
						query = query.Where(filter);
					}
				}

				if (!string.IsNullOrEmpty(includeProperties))
				{
					foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						query = query.Include(includeProperty);
					}
				}

				//Its better to just query model projection if we only want these
				//DO not enumerate blobs on sql server, just get the length.
				var imageLengths = await query
					.AsNoTracking()
					.ProjectTo<ArticleImageLengthModel>(_mapper.ConfigurationProvider).ToListAsync();

				return imageLengths;
			}
			finally
			{
				if (context is not null)
					context.Dispose();
			}
		}

		public ArticleModel GetByID(int articleK, string includeProperties = "")
		{
			return Task.Run(async () => await GetByIDAsync(articleK, includeProperties)).GetAwaiter().GetResult();
		}

		public async Task<ArticleModel> GetByIDAsync(int articleK, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				// Tag links are always included; the caller's include paths are added on top,
				// untrimmed.
				IQueryable<ArticleT> query = context.ArticleTs
					.Include("ArticleTagArticleRs");

				if (!string.IsNullOrEmpty(includeProperties))
				{
					query = includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Aggregate(query, (current, includeProperty) => current.Include(includeProperty));
				}
				// FirstAsync throws InvalidOperationException when no article has this key, rather
				// than returning null.
				var entity = await query.FirstAsync(x => x.ArticleK == articleK);

				return _mapper.Map<ArticleT, ArticleModel>(entity);
			}
			finally
			{
				if (context is not null)
					await context.DisposeAsync();
			}
		}

		public async Task UpsertAsync(ArticleModel entityToUpsert)
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				// Tag link rows are loaded with the article so they are tracked when the model is
				// mapped onto it.
				var objToUpsert = await context.ArticleTs.Include("ArticleTagArticleRs").FirstOrDefaultAsync(x => x.ArticleK == entityToUpsert.ArticleK);

				if (objToUpsert is null)
				{
					// Tag links and languages are held back so the first save writes only the
					// article row and the database assigns ArticleK.
					var saveTags = entityToUpsert.ArticleTagLinks;
					entityToUpsert.ArticleTagLinks = null;
					var saveLanguages = entityToUpsert.Languages;
					entityToUpsert.Languages = null;

					objToUpsert = _mapper.Map<ArticleModel, ArticleT>(entityToUpsert);
					context.ArticleTs.Add(objToUpsert);
					await context.SaveChangesAsync();
					// ArticleK is read back only after the save, once the database has generated
					// it.
					entityToUpsert.ArticleK = objToUpsert.ArticleK;

					entityToUpsert.Languages = saveLanguages;
					// Each language and its six translation data objects get the new key, as
					// ArticleK or ObjectIntK, before the recursive call saves them.
					foreach (var language in entityToUpsert.Languages)
					{
						language.ArticleK = objToUpsert.ArticleK;
						language.TranslationTitleData.ObjectIntK = objToUpsert.ArticleK;
						language.TranslationSubtitleData.ObjectIntK = objToUpsert.ArticleK;
						language.TranslationContentsData.ObjectIntK = objToUpsert.ArticleK;
						language.TranslationNewsTeaserData.ObjectIntK = objToUpsert.ArticleK;
						language.TranslationSocialMediaTeaserData.ObjectIntK = objToUpsert.ArticleK;
						language.TranslationTwitterTeaserData.ObjectIntK = objToUpsert.ArticleK;
					}

					entityToUpsert.ArticleTagLinks = saveTags;
					foreach (var tagLink in entityToUpsert.ArticleTagLinks)
					{
						tagLink.ArticleK = objToUpsert.ArticleK;
					}
					// The recursive call now finds the saved row and goes through the update path
					// below.
					await UpsertAsync(entityToUpsert);

					return;
				}

				try
				{
					// Map entity NEW data to DB data
					_mapper.Map(entityToUpsert, objToUpsert);

					context.ArticleTs.Update(objToUpsert);

					if (context.Entry(objToUpsert).State != EntityState.Unchanged)
					{
						await context.SaveChangesAsync();

						// Copies database keys back by CultureInfoK: the translation row key and
						// the title, subtitle, contents, news, social media and Twitter teaser
						// data keys, taken from TranslationDataT, T1 to T4 and
						// TranslationDataTNavigation in that order. A language with no matching
						// saved row makes First throw.
						foreach (var language in entityToUpsert.Languages)
						{
							var langdb = objToUpsert.ArticleLs.First(x => x.CultureInfoK == language.CultureInfoK);
							language.ArticleTranslationK = langdb.ArticleTranslationK;
							language.TranslationTitleData.TranslationDataK = langdb.TranslationDataT.TranslationDataK;
							language.TranslationSubtitleData.TranslationDataK = langdb.TranslationDataT1.TranslationDataK;
							language.TranslationContentsData.TranslationDataK = langdb.TranslationDataT2.TranslationDataK;
							language.TranslationNewsTeaserData.TranslationDataK = langdb.TranslationDataT3.TranslationDataK;
							language.TranslationSocialMediaTeaserData.TranslationDataK = langdb.TranslationDataT4.TranslationDataK;
							language.TranslationTwitterTeaserData.TranslationDataK = langdb.TranslationDataTNavigation.TranslationDataK;
						}
					}
				}
				catch (Exception e)
				{
					// Failures in mapping or saving are logged, then rethrown unchanged to the
					// caller.
					await StaticLog.LogException(e);
					throw;
				}
			}
			finally
			{
				if (context is not null) context.Dispose();
			}
		}

		public ArticleModel FindArticle(string pagename, string includeProperties = "")
		{
			// Passes the caller's include list through to the async method.
			return Task.Run(async () => await FindArticleAsync(pagename, includeProperties)).GetAwaiter().GetResult();
		}

		public async Task<ArticleModel> FindArticleAsync(string pageName, string includeProperties = "")
		{
			// A null or empty page name returns null before any context is opened.
			if (string.IsNullOrEmpty(pageName))
			{
				return null;
			}
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				IQueryable<ArticleT> query = context.ArticleTs
					.Include("ArticleTagArticleRs");

				//Include Properties
				if (!string.IsNullOrEmpty(includeProperties))
				{
					query = includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
						.Aggregate(query, (current, includeProperty) => current.Include(includeProperty));
				}

				// Both sides are lowercased and trimmed, so "About " matches a stored "about"; no
				// match passes a null entity to the mapper.
				var entity = await query
					.FirstOrDefaultAsync(x => x.PageName.ToLower().Trim() == pageName.ToLower().Trim());

				return _mapper.Map<ArticleT, ArticleModel>(entity);
			}
			finally
			{
				if (context is not null)
					await context.DisposeAsync();
			}
		}

		public async Task DeleteAsync(ArticleModel entityToDelete)
		{
			// A null model throws ArgumentNullException; otherwise deletion goes by key through
			// the overload below.
			ArgumentNullException.ThrowIfNull(entityToDelete, nameof(entityToDelete));
			await DeleteAsync(entityToDelete.ArticleK);
		}

		public async Task DeleteAsync(int articleK)
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				// Find looks at entities this context already tracks before querying; a missing
				// key leaves nothing to delete and the method returns without error.
				var articleToDelete = context.ArticleTs.Find(articleK);

				if (articleToDelete is not null)
				{
					context.ArticleTs.Remove(articleToDelete);
					await context.SaveChangesAsync();

					// Translation rows are deleted only after the article row is removed, limited
					// to the article table kind and this key; the interpolated values are sent as
					// parameters.
					FormattableString q = $"DELETE TranslationDataT WHERE TranslatableTableK={(int)DbEnums.TranslatableTable.InsightArticle} and ObjectIntK={articleK}";
					await context.Database.ExecuteSqlInterpolatedAsync(q);
				}
			}
			finally
			{
				if (context is not null) context.Dispose();
			}
		}
	}
}
