/*
 * Reads and writes email-list subscriber data through VgHistoryContext, along with its related
 * sets: update-pending rows, partner links, marketing events, postcard mailings, the sync-settings
 * row and the VirtuousSubscriberW rows. AutoMapper converts between EF entities and models in both
 * directions. Every method builds its own context from DbContextFactory, runs one query or one
 * save, and disposes the context in a finally block, so the injected mapper is the only state
 * shared between calls. Reads combine caller-supplied expression filters and comma-separated
 * include paths into a single query, then map the materialized list. Upserts map a model onto a
 * loaded or new entity, save it, and copy the stored key back onto the model; the two synchronous
 * wrappers block on their async versions.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VgHistory;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VgHistory
{
	public class SubscriberRepository : ISubscriberRepository
	{
		#region -- Fields --
		/// <summary>
		/// Set once by the constructor and used by every method to map entities to models and
		/// models to entities.
		/// </summary>
		internal readonly IMapper _mapper;
		#endregion

		#region -- Constructors --
		public SubscriberRepository(IMapper mapper)
		{
			_mapper = mapper;
		}
		#endregion

		#region -- IRepository implementation --

		/// <summary>
		/// Blocks the calling thread until GetAsync finishes. Task.Run makes the awaits inside
		/// resume on pool threads rather than on the caller's synchronization context. take stays
		/// at 0, so no row limit applies. A failure surfaces wrapped in an AggregateException
		/// because the result is read through Task.Result.
		/// </summary>
		public IEnumerable<EmailListSubscriberModel> Get(List<Expression<Func<EmailListSubscriberT, bool>>> filterList = null, string includeProperties = "")
		{
			var task = Task.Run(async () =>
			{
				return await GetAsync(filterList, includeProperties);
			});
			return task.Result;
		}

		/// <summary>
		/// Each filter in filterList becomes another Where, so a row must satisfy all of them.
		/// includeProperties is a comma-separated list of navigation paths with empty entries
		/// dropped: "A,,B" gives Include("A") then Include("B"). A take of 0 or less returns every
		/// matching row.
		/// </summary>
		public async Task<IEnumerable<EmailListSubscriberModel>> GetAsync(List<Expression<Func<EmailListSubscriberT, bool>>> filterList = null, string includeProperties = "", int take = 0)
		{
			// The context lives only for this call and is disposed in finally, so the returned
			// models carry only what this query loaded.
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				IQueryable<EmailListSubscriberT> query = (IQueryable<EmailListSubscriberT>)context.EmailListSubscriberTs;
				if (filterList != null && filterList.Count > 0)
					foreach (Expression<Func<EmailListSubscriberT, bool>> filter in filterList)
						query = query.Where(filter);
				if (!String.IsNullOrEmpty(includeProperties))
					foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						query = query.Include(includeProperty);
				// Take is added after the filters and includes, so the limit counts rows that
				// already passed every filter.
				if (take > 0)
					query = query.Take(take);
				// The query runs here; the Where expressions and Take are sent to the database as
				// part of one query.
				var entities = await query.ToListAsync();
				return _mapper.Map<List<EmailListSubscriberT>, IEnumerable<EmailListSubscriberModel>>(entities);
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Returns the subscribers passing filters that are linked to partnerK. Partner keys are
		/// compared case-insensitively, so "abc" matches a stored "ABC". A subscriber with several
		/// link rows whose PartnerK matches appears once per such row.
		/// </summary>
		public async Task<IEnumerable<EmailListSubscriberModel>> GetForPartnerAsync(string partnerK, List<Expression<Func<EmailListSubscriberT, bool>>> filters = null)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				IQueryable<EmailListSubscriberT> query = (IQueryable<EmailListSubscriberT>)context.EmailListSubscriberTs;
				// Only null is checked here; an empty list simply adds no Where.
				if (filters != null)
					foreach (var filter in filters)
						query = query.Where(filter);
				// The filtered subscribers are loaded first, so the join runs in memory through
				// LINQ to Objects and enumerates every row of EmailListSubscriberPartnerRs.
				// ToUpper is therefore evaluated in .NET for each joined pair, not in SQL.
				var joined = (await query.ToListAsync()).Join(context.EmailListSubscriberPartnerRs,
							 r => r.EmailListSubscriberK,
							p => p.EmailListSubscriberK,
							(r, p) => new { r, p }).Where(a => a.p.PartnerK.ToUpper() == partnerK.ToUpper())
							.Select(a => a.r).ToList();

				return _mapper.Map<List<EmailListSubscriberT>, IEnumerable<EmailListSubscriberModel>>(joined);
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}

		/// <summary>
		/// Synchronous wrapper over UpsertAsync; Wait blocks until the save finishes and rethrows
		/// any failure inside an AggregateException.
		/// </summary>
		public void Upsert(EmailListSubscriberModel entityToUpsert)
		{
			var task = Task.Run(async () =>
			{
				await UpsertAsync(entityToUpsert);
			});
			task.Wait();
		}

		/// <summary>
		/// A positive EmailListSubscriberK means update; zero or negative means insert. An update
		/// loads and tracks the stored row, copies the model's values onto it and stamps
		/// LastModifiedDate in UTC. An insert maps a new entity and adds it.
		/// </summary>
		public async Task UpsertAsync(EmailListSubscriberModel entityToUpsert)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				EmailListSubscriberT objToUpsert;
				if (entityToUpsert.EmailListSubscriberK > 0)
				{
					objToUpsert = await context.EmailListSubscriberTs.SingleOrDefaultAsync(x => (x.EmailListSubscriberK == entityToUpsert.EmailListSubscriberK));
					_mapper.Map(entityToUpsert, objToUpsert);
					objToUpsert.LastModifiedDate = DateTime.UtcNow;
					context.EmailListSubscriberTs.Update(objToUpsert);
				}
				else
				{
					objToUpsert = _mapper.Map<EmailListSubscriberModel, EmailListSubscriberT>(entityToUpsert);
					context.EmailListSubscriberTs.Add(objToUpsert);
				}
				// Update has marked the tracked row Modified and Add has marked the new one Added,
				// so this check passes on both branches and the save runs.
				var isDirty = context.Entry(objToUpsert).State != EntityState.Unchanged;
				if (isDirty)
				{
					try
					{
						await context.SaveChangesAsync();
						// Copies the key assigned by the save back to the caller's model, so
						// calling UpsertAsync again with the same model takes the update branch
						// instead of inserting a second row.
						entityToUpsert.EmailListSubscriberK = objToUpsert.EmailListSubscriberK;
					}
					catch (Exception e)
					{
						// The exception is logged and rethrown with a bare throw, which keeps the
						// original stack trace; finally still disposes the context.
						await StaticLog.LogException(e);
						throw;
					}
				}
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Deletes by key only. If no row has that key, nothing is saved and no error is raised.
		/// </summary>
		public async Task DeleteAsync(EmailListSubscriberModel entityToDelete)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				EmailListSubscriberT obj = await context.EmailListSubscriberTs.Where(x => x.EmailListSubscriberK == entityToDelete.EmailListSubscriberK).SingleOrDefaultAsync();
				if (obj != null)
				{
					context.EmailListSubscriberTs.Remove(obj);
					await context.SaveChangesAsync();
				}
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		#endregion

		/// <summary>
		/// Same query building as the subscriber GetAsync, run against the update-pending set, with
		/// no row limit.
		/// </summary>
		public async Task<IEnumerable<EmailListSubscriberUpdatePendingModel>> GetAsync(List<Expression<Func<EmailListSubscriberUpdatePendingT, bool>>> filterList = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				IQueryable<EmailListSubscriberUpdatePendingT> query = (IQueryable<EmailListSubscriberUpdatePendingT>)context.EmailListSubscriberUpdatePendingTs;
				if (filterList != null && filterList.Count > 0)
					foreach (Expression<Func<EmailListSubscriberUpdatePendingT, bool>> filter in filterList)
						query = query.Where(filter);
				if (!String.IsNullOrEmpty(includeProperties))
					foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						query = query.Include(includeProperty);

				var entities = await query.ToListAsync();
				return _mapper.Map<List<EmailListSubscriberUpdatePendingT>, IEnumerable<EmailListSubscriberUpdatePendingModel>>(entities);
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Chooses insert or update by looking the key up rather than by its sign, so any key with
		/// no stored row leads to an insert.
		/// </summary>
		public async Task UpsertAsync(EmailListSubscriberUpdatePendingModel entityToUpsert)
		{
			// One timestamp is taken before any work, so on insert CreatedDate and
			// LastModifiedDate hold the same value.
			var updateTime = DateTime.UtcNow;
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				EmailListSubscriberUpdatePendingT objToUpsert = await context.EmailListSubscriberUpdatePendingTs.
					Where(x => x.EmailListSubscriberUpdatePendingK == entityToUpsert.EmailListSubscriberUpdatePendingK).SingleOrDefaultAsync();
				if (objToUpsert != null)
				{
					_mapper.Map(entityToUpsert, objToUpsert);
					objToUpsert.LastModifiedDate = updateTime;
					context.EmailListSubscriberUpdatePendingTs.Update(objToUpsert);
				}
				else
				{
					objToUpsert = _mapper.Map<EmailListSubscriberUpdatePendingModel, EmailListSubscriberUpdatePendingT>(entityToUpsert);
					objToUpsert.LastModifiedDate = updateTime;
					objToUpsert.CreatedDate = updateTime;
					context.EmailListSubscriberUpdatePendingTs.Add(objToUpsert);
				}
				// After Update or Add the entry is never Unchanged, so the save runs on both
				// branches.
				var isDirty = context.Entry(objToUpsert).State != EntityState.Unchanged;
				if (isDirty)
				{
					try
					{
						await context.SaveChangesAsync();
						// After the save the model carries the key of the row that was inserted or
						// updated.
						entityToUpsert.EmailListSubscriberUpdatePendingK = objToUpsert.EmailListSubscriberUpdatePendingK;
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
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Matches on EmailListSubscriberK, not on the pending row's own key, so it removes the
		/// pending row of the model's subscriber. SingleOrDefaultAsync throws
		/// InvalidOperationException if that subscriber has more than one pending row.
		/// </summary>
		public async Task DeleteAsync(EmailListSubscriberUpdatePendingModel entityToDelete)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				EmailListSubscriberUpdatePendingT obj = await context.EmailListSubscriberUpdatePendingTs.
					Where(x => x.EmailListSubscriberK == entityToDelete.EmailListSubscriberK).SingleOrDefaultAsync();
				if (obj != null)
				{
					context.EmailListSubscriberUpdatePendingTs.Remove(obj);
					await context.SaveChangesAsync();
				}
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Takes one optional filter instead of a list; a null filter returns every partner link.
		/// </summary>
		public async Task<IEnumerable<EmailListSubscriberPartnerModel>> GetAsync(Expression<Func<EmailListSubscriberPartnerR, bool>> filter = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				IQueryable<EmailListSubscriberPartnerR> query = (IQueryable<EmailListSubscriberPartnerR>)context.EmailListSubscriberPartnerRs;
				if (filter != null)
					query = query.Where(filter);
				if (!String.IsNullOrEmpty(includeProperties))
					foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						query = query.Include(includeProperty);
				var entities = await query.ToListAsync();
				return _mapper.Map<List<EmailListSubscriberPartnerR>, IEnumerable<EmailListSubscriberPartnerModel>>(entities);
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Adds a partner link only when no row with the same PartnerK and EmailListSubscriberK
		/// exists, so repeating the call with the same pair leaves a single row.
		/// </summary>
		public async Task InsertAsync(EmailListSubscriberPartnerModel entityToUpsert)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				// The existence check is a synchronous Any on the same context, run before the
				// entity is mapped or added. It compares PartnerK as the database compares it, not
				// through ToUpper.
				var exists = context.EmailListSubscriberPartnerRs.Any(x => x.PartnerK == entityToUpsert.PartnerK && x.EmailListSubscriberK == entityToUpsert.EmailListSubscriberK);
				if (!exists)
				{
					var objToUpsert = _mapper.Map<EmailListSubscriberPartnerModel, EmailListSubscriberPartnerR>(entityToUpsert);
					context.EmailListSubscriberPartnerRs.Add(objToUpsert);
					await context.SaveChangesAsync();
				}
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Removes the link identified by both keys. A missing pair is ignored, and more than one
		/// matching row makes SingleOrDefaultAsync throw.
		/// </summary>
		public async Task DeleteAsync(EmailListSubscriberPartnerModel entityToDelete)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				EmailListSubscriberPartnerR obj = await context.EmailListSubscriberPartnerRs.
					Where(x => x.EmailListSubscriberK == entityToDelete.EmailListSubscriberK && x.PartnerK == entityToDelete.PartnerK).SingleOrDefaultAsync();
				if (obj != null)
				{
					context.EmailListSubscriberPartnerRs.Remove(obj);
					await context.SaveChangesAsync();
				}
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}

		/// <summary>
		/// Single-filter overload; a null filter returns every marketing event, and the list
		/// overload below adds each filter as its own Where.
		/// </summary>
		public async Task<IEnumerable<EmailListSubscriberMarketingEventModel>> GetAsync(Expression<Func<EmailListSubscriberMarketingEventT, bool>> filter = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				IQueryable<EmailListSubscriberMarketingEventT> query = (IQueryable<EmailListSubscriberMarketingEventT>)context.EmailListSubscriberMarketingEventTs;
				if (filter != null)
					query = query.Where(filter);
				if (!String.IsNullOrEmpty(includeProperties))
					foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						query = query.Include(includeProperty);

				var entities = await query.ToListAsync();
				return _mapper.Map<List<EmailListSubscriberMarketingEventT>, IEnumerable<EmailListSubscriberMarketingEventModel>>(entities);
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		public async Task<IEnumerable<EmailListSubscriberMarketingEventModel>> GetAsync(List<Expression<Func<EmailListSubscriberMarketingEventT, bool>>> filterList = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				IQueryable<EmailListSubscriberMarketingEventT> query = (IQueryable<EmailListSubscriberMarketingEventT>)context.EmailListSubscriberMarketingEventTs;
				if (filterList != null && filterList.Count > 0)
					foreach (Expression<Func<EmailListSubscriberMarketingEventT, bool>> filter in filterList)
						query = query.Where(filter);

				if (!String.IsNullOrEmpty(includeProperties))
					foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						query = query.Include(includeProperty);

				var entities = await query.ToListAsync();
				return _mapper.Map<List<EmailListSubscriberMarketingEventT>, IEnumerable<EmailListSubscriberMarketingEventModel>>(entities);
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Chooses insert or update by a positive key, as the subscriber upsert does, but stamps no
		/// date; the entity keeps whatever dates the model maps onto it.
		/// </summary>
		public async Task UpsertAsync(EmailListSubscriberMarketingEventModel entityToUpsert)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				EmailListSubscriberMarketingEventT objToUpsert;
				if (entityToUpsert.EmailListSubscriberMarketingEventK > 0)
				{
					objToUpsert = await context.EmailListSubscriberMarketingEventTs.SingleOrDefaultAsync(x => (x.EmailListSubscriberMarketingEventK == entityToUpsert.EmailListSubscriberMarketingEventK));
					_mapper.Map(entityToUpsert, objToUpsert);
					context.EmailListSubscriberMarketingEventTs.Update(objToUpsert);
				}
				else
				{
					objToUpsert = _mapper.Map<EmailListSubscriberMarketingEventModel, EmailListSubscriberMarketingEventT>(entityToUpsert);
					context.EmailListSubscriberMarketingEventTs.Add(objToUpsert);
				}
				// Update and Add leave the entry Modified or Added, so the save runs and the key
				// is copied back on both branches.
				var isDirty = context.Entry(objToUpsert).State != EntityState.Unchanged;
				if (isDirty)
				{
					try
					{
						await context.SaveChangesAsync();
						entityToUpsert.EmailListSubscriberMarketingEventK = objToUpsert.EmailListSubscriberMarketingEventK;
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
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Deletes by the marketing event's own key; a key with no row is ignored.
		/// </summary>
		public async Task DeleteAsync(EmailListSubscriberMarketingEventModel entityToDelete)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				EmailListSubscriberMarketingEventT obj = await context.EmailListSubscriberMarketingEventTs.
					Where(x => x.EmailListSubscriberMarketingEventK == entityToDelete.EmailListSubscriberMarketingEventK).SingleOrDefaultAsync();
				if (obj != null)
				{
					context.EmailListSubscriberMarketingEventTs.Remove(obj);
					await context.SaveChangesAsync();
				}
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}

		/// <summary>
		/// List overload for postcard mailings: every filter must hold, and includes follow the
		/// same comma-separated rule.
		/// </summary>
		public async Task<IEnumerable<EmailListSubscriberPostcardMailingModel>> GetAsync(List<Expression<Func<EmailListSubscriberPostcardMailingT, bool>>> filterList = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				IQueryable<EmailListSubscriberPostcardMailingT> query = (IQueryable<EmailListSubscriberPostcardMailingT>)context.EmailListSubscriberPostcardMailingTs;
				if (filterList != null && filterList.Count > 0)
					foreach (Expression<Func<EmailListSubscriberPostcardMailingT, bool>> filter in filterList)
						query = query.Where(filter);

				if (!String.IsNullOrEmpty(includeProperties))
					foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						query = query.Include(includeProperty);

				var entities = await query.ToListAsync();
				return _mapper.Map<List<EmailListSubscriberPostcardMailingT>, IEnumerable<EmailListSubscriberPostcardMailingModel>>(entities);
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Single-filter overload for postcard mailings; a null filter returns every row.
		/// </summary>
		public async Task<IEnumerable<EmailListSubscriberPostcardMailingModel>> GetAsync(Expression<Func<EmailListSubscriberPostcardMailingT, bool>> filter = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				IQueryable<EmailListSubscriberPostcardMailingT> query = (IQueryable<EmailListSubscriberPostcardMailingT>)context.EmailListSubscriberPostcardMailingTs;
				if (filter != null)
					query = query.Where(filter);

				if (!String.IsNullOrEmpty(includeProperties))
					foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						query = query.Include(includeProperty);

				var entities = await query.ToListAsync();
				return _mapper.Map<List<EmailListSubscriberPostcardMailingT>, IEnumerable<EmailListSubscriberPostcardMailingModel>>(entities);
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Same positive-key rule as the other upserts, with no date stamping; the key assigned by
		/// the save is copied back onto the model.
		/// </summary>
		public async Task UpsertAsync(EmailListSubscriberPostcardMailingModel entityToUpsert)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				EmailListSubscriberPostcardMailingT objToUpsert;
				if (entityToUpsert.EmailListSubscriberPostcardMailingK > 0)
				{
					objToUpsert = await context.EmailListSubscriberPostcardMailingTs.SingleOrDefaultAsync(x => (x.EmailListSubscriberPostcardMailingK == entityToUpsert.EmailListSubscriberPostcardMailingK));
					_mapper.Map(entityToUpsert, objToUpsert);
					context.EmailListSubscriberPostcardMailingTs.Update(objToUpsert);
				}
				else
				{
					objToUpsert = _mapper.Map<EmailListSubscriberPostcardMailingModel, EmailListSubscriberPostcardMailingT>(entityToUpsert);
					context.EmailListSubscriberPostcardMailingTs.Add(objToUpsert);
				}

				var isDirty = context.Entry(objToUpsert).State != EntityState.Unchanged;
				if (isDirty)
				{
					try
					{
						await context.SaveChangesAsync();
						entityToUpsert.EmailListSubscriberPostcardMailingK = objToUpsert.EmailListSubscriberPostcardMailingK;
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
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Deletes the postcard mailing by its own key; nothing is saved when no row matches.
		/// </summary>
		public async Task DeleteAsync(EmailListSubscriberPostcardMailingModel entityToDelete)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				EmailListSubscriberPostcardMailingT obj = await context.EmailListSubscriberPostcardMailingTs.
					Where(x => x.EmailListSubscriberPostcardMailingK == entityToDelete.EmailListSubscriberPostcardMailingK).SingleOrDefaultAsync();
				if (obj != null)
				{
					context.EmailListSubscriberPostcardMailingTs.Remove(obj);
					await context.SaveChangesAsync();
				}
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}


		/// <summary>
		/// Treats the settings set as a single row: FirstOrDefaultAsync takes the first row the
		/// database returns, or null when the set is empty.
		/// </summary>
		public async Task<SubscriberSyncSettingModel> GetAsync()
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				var settings = await context.SubscriberSyncSettingTs.FirstOrDefaultAsync();
				var model = _mapper.Map<SubscriberSyncSettingT, SubscriberSyncSettingModel>(settings);
				return model;
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Overwrites that first row with the model's values; no row is inserted when the set is
		/// empty.
		/// </summary>
		public async Task UpdateAsync(SubscriberSyncSettingModel entityToUpsert)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				var settings = await context.SubscriberSyncSettingTs.FirstOrDefaultAsync();
				_mapper.Map(entityToUpsert, settings);
				context.SubscriberSyncSettingTs.Update(settings);
				// Update has just marked the row Modified, so the save runs even when no value
				// changed.
				var isDirty = context.Entry(settings).State != EntityState.Unchanged;
				if (isDirty)
				{
					await context.SaveChangesAsync();
				}
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}

		/// <summary>
		/// Same filter and include handling for the VirtuousSubscriberW set; all filters must hold
		/// and no row limit is applied.
		/// </summary>
		public async Task<IEnumerable<VirtuousSubscriberModel>> GetAsync(List<Expression<Func<VirtuousSubscriberW, bool>>> filterList = null, string includeProperties = "")
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				IQueryable<VirtuousSubscriberW> query = (IQueryable<VirtuousSubscriberW>)context.VirtuousSubscriberWs;
				if (filterList != null && filterList.Count > 0)
					foreach (Expression<Func<VirtuousSubscriberW, bool>> filter in filterList)
						query = query.Where(filter);

				if (!String.IsNullOrEmpty(includeProperties))
					foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						query = query.Include(includeProperty);

				var entities = await query.ToListAsync();
				return _mapper.Map<List<VirtuousSubscriberW>, IEnumerable<VirtuousSubscriberModel>>(entities);
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Update when VirtuousSubscriberK is positive, insert otherwise. Failures are logged and
		/// rethrown, and the saved key is copied back onto the model.
		/// </summary>
		public async Task UpsertAsync(VirtuousSubscriberModel entityToUpsert)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				VirtuousSubscriberW objToUpsert;
				if (entityToUpsert.VirtuousSubscriberK > 0)
				{
					objToUpsert = await context.VirtuousSubscriberWs.
						Where(x => x.VirtuousSubscriberK == entityToUpsert.VirtuousSubscriberK).SingleOrDefaultAsync();
					_mapper.Map(entityToUpsert, objToUpsert);
					context.VirtuousSubscriberWs.Update(objToUpsert);
				}
				else
				{
					objToUpsert = _mapper.Map<VirtuousSubscriberModel, VirtuousSubscriberW>(entityToUpsert);
					context.VirtuousSubscriberWs.Add(objToUpsert);
				}
				var isDirty = context.Entry(objToUpsert).State != EntityState.Unchanged;
				if (isDirty)
				{
					try
					{
						await context.SaveChangesAsync();
						entityToUpsert.VirtuousSubscriberK = objToUpsert.VirtuousSubscriberK;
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
				if (context != null)
					context.Dispose();
			}
		}
		/// <summary>
		/// Maps the whole list and inserts every row with one SaveChangesAsync call. Keys are not
		/// copied back to the models, and failures propagate without the logging the upserts do.
		/// </summary>
		public async Task InsertRange(List<VirtuousSubscriberModel> entitiesToInsert)
		{
			var context = DbContextFactory.NewContext<VgHistoryContext>(300);
			try
			{
				var mappedEntities = _mapper.Map<List<VirtuousSubscriberModel>, List<VirtuousSubscriberW>>(entitiesToInsert);
				// Every mapped entity is added before any save, so the single save below writes
				// them all together.
				await context.VirtuousSubscriberWs.AddRangeAsync(mappedEntities);
				await context.SaveChangesAsync();
			}
			finally
			{
				if (context != null)
					context.Dispose();
			}
		}
	}
}
