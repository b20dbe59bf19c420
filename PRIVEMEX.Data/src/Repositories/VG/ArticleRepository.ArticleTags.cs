/*
 * Reads, inserts or updates, and deletes article tags for ArticleRepository, each call opening its
 * own VGContext and disposing it in a finally block. Reads chain the caller's filters and
 * comma-separated include paths onto the tag set and map the rows to ArticleTagModel. Upsert
 * inserts a new tag first to get its generated ArticleTagK, then calls itself so the update path
 * writes the languages and copies their keys back. Delete removes the tag row and then its
 * translation rows with raw SQL.
 */
#nullable disable
using System.Linq.Expressions;

using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;

using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Repositories.VG
{
	public partial class ArticleRepository : IArticleRepository
	{
		public IEnumerable<ArticleTagModel> GetArticleTag(List<Expression<Func<ArticleTagT, bool>>> filterList = null, string includeProperties = "")
		{
			// Runs the async read on the thread pool and blocks on Result, so a failure reaches
			// the caller wrapped in an AggregateException.
			return Task.Run(async () => await GetArticleTagAsync(filterList, includeProperties)).Result;
		}

		public async Task<IEnumerable<ArticleTagModel>> GetArticleTagAsync(List<Expression<Func<ArticleTagT, bool>>> filterList = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				IQueryable<ArticleTagT> query = context.ArticleTagTs;

				//Search Term
				if (filterList != null && filterList.Count > 0)
				{
					foreach (var filter in filterList)
					{
						// Each filter adds another Where, so a tag must satisfy all of them; a
						// null or empty list returns every tag.
						query = query.Where(filter);
					}
				}

				if (!string.IsNullOrEmpty(includeProperties))
				{
					foreach (var includeProperty in includeProperties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						// Include paths are split on commas, empty pieces are dropped and each is
						// trimmed, so "A, B" includes A and B.
						query = query.Include(includeProperty.Trim());
					}
				}
				var entities = await query.ToListAsync();

				return _mapper.Map<List<ArticleTagT>, IEnumerable<ArticleTagModel>>(entities);
			}
			finally
			{
				if (context is not null)
					context.Dispose();
			}
		}

		public void Upsert(ArticleTagModel entityToUpsert)
		{
			//Run async tsks on it's own task
			Task.Run(async () => await UpsertAsync(entityToUpsert)).GetAwaiter().GetResult();
		}

		public async Task UpsertAsync(ArticleTagModel entityToUpsert)
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				var objToUpsert = await context.ArticleTagTs.FirstOrDefaultAsync(x => x.ArticleTagK == entityToUpsert.ArticleTagK);

				if (objToUpsert is null)
				{
					// Languages are held back on the first insert so only the tag row is saved;
					// they get the new key and are written by the recursive call, which now finds
					// the row and takes the update path.
					var saveLanguages = entityToUpsert.Languages;
					entityToUpsert.Languages = null;
					objToUpsert = _mapper.Map<ArticleTagModel, ArticleTagT>(entityToUpsert);
					context.ArticleTagTs.Add(objToUpsert);
					await context.SaveChangesAsync();
					entityToUpsert.ArticleTagK = objToUpsert.ArticleTagK;
					entityToUpsert.Languages = saveLanguages;
					foreach (var language in entityToUpsert.Languages)
					{

						language.TranslationTextData.ObjectIntK = objToUpsert.ArticleTagK;
					}
					await UpsertAsync(entityToUpsert);

					return;
				}

				// Map entity NEW data to DB data
				_mapper.Map(entityToUpsert, objToUpsert);
				context.ArticleTagTs.Update(objToUpsert);

				if (context.Entry(objToUpsert).State != EntityState.Unchanged)
				{
					try
					{
						await context.SaveChangesAsync();
						entityToUpsert.ArticleTagK = objToUpsert.ArticleTagK;

						foreach (var language in entityToUpsert.Languages)
						{
							// Each model language needs a saved row with the same CultureInfoK, or
							// First throws; its translation key and text-data key are copied back
							// into the caller's model.
							var langdb = objToUpsert.ArticleTagLs.First(x => x.CultureInfoK == language.CultureInfoK);
							language.ArticleTagTranslationK = langdb.ArticleTagTranslationK;
							language.TranslationTextData.TranslationDataK = langdb.TranslationDataT.TranslationDataK;
						}
					}

					catch (Exception e)
					{
						await StaticLog.LogException(e);
						throw;
					}
				}
			}
			finally
			{
				if (context is not null)
					context.Dispose();
			}
		}

		public async Task DeleteAsync(ArticleTagModel entityToDelete)
		{
			var context = DbContextFactory.NewContext<VGContext>(300);
			try
			{
				var articleTagToDelete = await context.ArticleTagTs.Where(x => x.ArticleTagK == entityToDelete.ArticleTagK)
					.SingleOrDefaultAsync();

				if (articleTagToDelete is not null)
				{
					context.ArticleTagTs.Remove(articleTagToDelete);
					await context.SaveChangesAsync();

					// Runs only after the tag row is deleted; the interpolated values are sent as
					// parameters, and the table kind limits the delete to tag translations for
					// this key.
					FormattableString q = $"DELETE TranslationDataT WHERE TranslatableTableK={(int)DbEnums.TranslatableTable.InsightArticleTag} and ObjectIntK={entityToDelete.ArticleTagK}";
					await context.Database.ExecuteSqlInterpolatedAsync(q);
				}
			}
			finally
			{
				if (context is not null)
					context.Dispose();
			}
		}
	}
}
