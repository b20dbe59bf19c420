/*
 * Reads and writes several postcard-mailing tables through `VGContext`, turning entities into
 * models with AutoMapper on the way out and models into entities on the way in. Every method
 * creates its own context from `DbContextFactory` and disposes it on return, so no tracked
 * entities or context state carry over between calls; the mapper is the only shared state. Reads
 * stack the caller's filters and comma-separated includes onto a table query, run it, then map the
 * rows. Upserts update when the model's key is positive and insert otherwise, then copy the saved
 * key back onto the model. Mailing addresses are updated in bulk, and one method passes through to
 * a stored procedure.
 */
using AutoMapper;
using EFCore.BulkExtensions;
using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG;

public class PostCardMailingRepository : IPostCardMailingRepository
{
    /// <summary>
    /// Used in both directions by every section: entity lists to model lists on reads, and models
    /// onto new or tracked entities on writes.
    /// </summary>
    internal readonly IMapper _mapper;

    public PostCardMailingRepository(IMapper mapper)
    {
        _mapper = mapper;
    }
    
    #region PostCardCreativeT

    public IEnumerable<PostCardCreativeModel> Get(
        List<Expression<Func<PostCardCreativeT, bool>>> filterList = null,
        string includeProperties = "")
    {
        // Runs the async read on the thread pool and blocks on `Result`, so a failure surfaces
        // wrapped in an `AggregateException` rather than as the original exception.
        return Task.Run(async () => await GetAsync(filterList, includeProperties)).Result;
    }

    public async Task<IEnumerable<PostCardCreativeModel>> GetAsync(
        List<Expression<Func<PostCardCreativeT, bool>>> filterList = null,
        string includeProperties = "")
    {
        // The context is disposed when the method returns, so the returned models are detached
        // copies; changing them does nothing until they are passed back to an upsert.
        using var context = DbContextFactory.NewContext<VGContext>(300);
        IQueryable<PostCardCreativeT> query = context.PostCardCreativeTs;
        // The pattern matches only a non-null, non-empty list; null or an empty list leaves the
        // query unfiltered and returns every row.
        if (filterList is { Count: > 0 })
        {
            foreach (var filter in filterList)
            {
                // Each `Where` narrows the previous one, so the filters combine with AND; for
                // example, an `IsActive` filter plus a `MailingDate` filter returns only rows that
                // pass both.
                query = query.Where(filter);
            }
        }

        if (!string.IsNullOrEmpty(includeProperties))
        {
            // Empty entries are dropped, so "A,,B" includes A and B; entries are not trimmed, so
            // in "A, B" the second name keeps its leading space.
            foreach (var property in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(property);
            }
        }
        // The query is built lazily and only runs against the database here, while the context is
        // still open.
        var items = await query.ToListAsync();
        return _mapper.Map<List<PostCardCreativeT>, IEnumerable<PostCardCreativeModel>>(items);
    }

    public void Upsert(PostCardCreativeModel entityToUpsert)
    {
        // `GetAwaiter().GetResult()` rethrows the original exception unwrapped, unlike the
        // `.Result` used by the read wrappers.
        Task.Run(async () => await UpsertAsync(entityToUpsert)).GetAwaiter().GetResult();
    }

    public async Task UpsertAsync(PostCardCreativeModel entityToUpsert)
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);

        PostCardCreativeT objToUpsert;
        // A positive key means an existing row to update; zero or a negative key means a new row
        // to insert.
        if (entityToUpsert.PostCardCreativeK > 0)
        {
            // `SingleOrDefault` returns null when no row has that key, and the assignments below
            // then throw before anything is saved; more than one matching row throws here.
            objToUpsert = await context.PostCardCreativeTs.SingleOrDefaultAsync(x =>
                x.PostCardCreativeK == entityToUpsert.PostCardCreativeK);
            // Fields are copied by hand, and `CreatedBy`/`CreatedDateTime` are left alone, so an
            // update keeps the row's original creation values.
            objToUpsert.Text = entityToUpsert.Text;
            objToUpsert.Description = entityToUpsert.Description;
            objToUpsert.IsActive = entityToUpsert.IsActive;
            objToUpsert.MailingDate = entityToUpsert.MailingDate;
            objToUpsert.PostCardLandingPageK = entityToUpsert.PostCardLandingPageK;
            objToUpsert.PostcardPagenamK = entityToUpsert.PostcardPagenamK;
            objToUpsert.ModifiedBy = entityToUpsert.ModifiedBy;
            objToUpsert.ModifiedDateTime = DateTime.UtcNow;
            // `Update` marks the whole entity as `Modified`, so every mapped column is written,
            // including ones whose values did not change.
            context.PostCardCreativeTs.Update(objToUpsert);
        }
        else
        {
            // The key is left at its default so the database can assign it on save.
            objToUpsert = new PostCardCreativeT();
            objToUpsert.Text = entityToUpsert.Text;
            objToUpsert.Description = entityToUpsert.Description;
            objToUpsert.IsActive = entityToUpsert.IsActive;
            objToUpsert.MailingDate = entityToUpsert.MailingDate;
            objToUpsert.PostCardLandingPageK = entityToUpsert.PostCardLandingPageK;
            objToUpsert.PostcardPagenamK = entityToUpsert.PostcardPagenamK;
            objToUpsert.CreatedBy = entityToUpsert.CreatedBy;
            objToUpsert.CreatedDateTime = DateTime.UtcNow;
            objToUpsert.ModifiedBy = entityToUpsert.ModifiedBy;
            objToUpsert.ModifiedDateTime = DateTime.UtcNow;
            context.PostCardCreativeTs.Add(objToUpsert);
        }

        // After `Update` the entry is `Modified` and after `Add` it is `Added`; the save is
        // skipped only when the entry is `Unchanged`.
        if (context.Entry(objToUpsert).State != EntityState.Unchanged)
        {
            try
            {
                await context.SaveChangesAsync();
                // `SaveChangesAsync` fills in the generated key on the entity, and copying it back
                // lets the caller see it; for example, an insert stored as row 42 leaves
                // `entityToUpsert.PostCardCreativeK` equal to 42.
                entityToUpsert.PostCardCreativeK = objToUpsert.PostCardCreativeK;
            }
            catch (Exception e)
            {
                // The exception is logged and then rethrown with `throw;`, which keeps its stack
                // trace; on failure the model's key is not updated.
                await StaticLog.LogException(e);
                throw;
            }
        }
    }

    public async Task DeleteAsync(PostCardCreativeModel entityToDelete)
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);

        // Only the model's key is used to find the row; the model's other fields are ignored.
        var itemToRemove = await context.PostCardCreativeTs
            .Where(x =>
                x.PostCardCreativeK == entityToDelete.PostCardCreativeK).SingleOrDefaultAsync();

        // If no row has that key, nothing happens and no error is raised.
        if (itemToRemove != null)
        {
            context.PostCardCreativeTs.Remove(itemToRemove);
            await context.SaveChangesAsync();
        }
    }
    #endregion

    #region PostCardLandingPageT
    
    public IEnumerable<PostCardLandingPageModel> Get(
        List<Expression<Func<PostCardLandingPageT, bool>>> filterList = null,
        string includeProperties = "")
    {
        return Task.Run(async () => await GetAsync(filterList, includeProperties)).Result;
    }

    public async Task<IEnumerable<PostCardLandingPageModel>> GetAsync(
        List<Expression<Func<PostCardLandingPageT, bool>>> filterList = null,
        string includeProperties = "")
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);
        IQueryable<PostCardLandingPageT> query = context.PostCardLandingPageTs;
        if (filterList is { Count: > 0 })
        {
            foreach (var filter in filterList)
            {
                query = query.Where(filter);
            }
        }

        if (!string.IsNullOrEmpty(includeProperties))
        {
            foreach (var property in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(property);
            }
        }
        var items = await query.ToListAsync();
        return _mapper.Map<List<PostCardLandingPageT>, IEnumerable<PostCardLandingPageModel>>(items);
    }

    public void Upsert(PostCardLandingPageModel entityToUpsert)
    {
        Task.Run(async () => await UpsertAsync(entityToUpsert)).GetAwaiter().GetResult();
    }

    public async Task UpsertAsync(PostCardLandingPageModel entityToUpsert)
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);

        PostCardLandingPageT objToUpsert;
        if (entityToUpsert.PostCardLandingPageK > 0)
        {
            objToUpsert = await context.PostCardLandingPageTs.SingleOrDefaultAsync(x =>
                x.PostCardLandingPageK == entityToUpsert.PostCardLandingPageK);
            // Copies the model onto the tracked entity in place, using whatever the configured
            // mapping covers. `ModifiedBy` and `ModifiedDateTime` are set afterwards, so these
            // values win over anything the mapping wrote.
            _mapper.Map(entityToUpsert, objToUpsert);
            objToUpsert.ModifiedBy = entityToUpsert.ModifiedBy;
            objToUpsert.ModifiedDateTime = DateTime.UtcNow;
            context.PostCardLandingPageTs.Update(objToUpsert);
        }
        else
        {
            // Builds a new entity from the model; only the two timestamps are stamped here, and
            // every other field, including the creator, comes from the mapping.
            objToUpsert = _mapper.Map<PostCardLandingPageModel, PostCardLandingPageT>(entityToUpsert);
            objToUpsert.CreatedDateTime = DateTime.UtcNow;
            objToUpsert.ModifiedDateTime = DateTime.UtcNow;
            context.PostCardLandingPageTs.Add(objToUpsert);
        }

        if (context.Entry(objToUpsert).State != EntityState.Unchanged)
        {
            try
            {
                await context.SaveChangesAsync();
                // After a successful save, the key generated for an insert, or the existing key
                // for an update, is copied back onto the caller's model.
                entityToUpsert.PostCardLandingPageK = objToUpsert.PostCardLandingPageK;
            }
            catch (Exception e)
            {
                await StaticLog.LogException(e);
                throw;
            }
        }
    }

    public async Task DeleteAsync(PostCardLandingPageModel entityToDelete)
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);

        // Looks up the row by the model's key; a missing row makes the delete a silent no-op.
        var itemToRemove = await context.PostCardLandingPageTs
            .Where(x =>
                x.PostCardLandingPageK == entityToDelete.PostCardLandingPageK).SingleOrDefaultAsync();

        if (itemToRemove != null)
        {
            context.PostCardLandingPageTs.Remove(itemToRemove);
            await context.SaveChangesAsync();
        }
    }
    #endregion

    #region PostCardPremiumT
    public IEnumerable<PostCardPremiumModel> Get(
        List<Expression<Func<PostCardPremiumT, bool>>> filterList = null,
        string includeProperties = "")
    {
        return Task.Run(async () => await GetAsync(filterList, includeProperties)).Result;
    }

    /// <summary>
    /// Follows the same query pattern as the other reads: filters are combined with AND, includes
    /// are added by name, and the rows are mapped after the query runs.
    /// </summary>
    public async Task<IEnumerable<PostCardPremiumModel>> GetAsync(List<Expression<Func<PostCardPremiumT, bool>>> filterList = null, string includeProperties = "")
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);
        IQueryable<PostCardPremiumT> query = context.PostCardPremiumTs;
        if (filterList is { Count: > 0 })
        {
            foreach (var filter in filterList)
            {
                query = query.Where(filter);
            }
        }
        if (!string.IsNullOrEmpty(includeProperties))
        {
            foreach (var property in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(property);
            }
        }
        var items = await query.ToListAsync();
        return _mapper.Map<List<PostCardPremiumT>, IEnumerable<PostCardPremiumModel>>(items);
    }

    public void Upsert(PostCardPremiumModel entityToUpsert)
    {
        Task.Run(async () => await UpsertAsync(entityToUpsert)).GetAwaiter().GetResult();
    }

    public async Task UpsertAsync(PostCardPremiumModel entityToUpsert)
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);

        PostCardPremiumT objToUpsert;
        if (entityToUpsert.PostCardPremiumK > 0)
        {
            objToUpsert = await context.PostCardPremiumTs.SingleOrDefaultAsync(x =>
                x.PostCardPremiumK == entityToUpsert.PostCardPremiumK);
            // The mapping overwrites the tracked entity in place; `ModifiedBy` and
            // `ModifiedDateTime` are set after it so they are not overwritten.
            _mapper.Map(entityToUpsert, objToUpsert);
            objToUpsert.ModifiedBy = entityToUpsert.ModifiedBy;
            objToUpsert.ModifiedDateTime = DateTime.UtcNow;
            context.PostCardPremiumTs.Update(objToUpsert);
        }
        else
        {
            // On insert, the creation and modification timestamps are both set to the same UTC
            // moment.
            objToUpsert = _mapper.Map<PostCardPremiumModel, PostCardPremiumT>(entityToUpsert);
            objToUpsert.CreatedDateTime = DateTime.UtcNow;
            objToUpsert.ModifiedDateTime = DateTime.UtcNow;
            context.PostCardPremiumTs.Add(objToUpsert);
        }

        if (context.Entry(objToUpsert).State != EntityState.Unchanged)
        {
            try
            {
                await context.SaveChangesAsync();
                // Writes the saved key back onto the model so that a later call updates this row
                // instead of inserting a new one.
                entityToUpsert.PostCardPremiumK = objToUpsert.PostCardPremiumK;
            }
            catch (Exception e)
            {
                await StaticLog.LogException(e);
                throw;
            }
        }
    }

    public async Task DeleteAsync(PostCardPremiumModel entityToDelete)
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);

        // A missing row is skipped silently; only the model's key takes part in the lookup.
        var itemToRemove = await context.PostCardPremiumTs
            .Where(x =>
                x.PostCardPremiumK == entityToDelete.PostCardPremiumK).SingleOrDefaultAsync();

        if (itemToRemove != null)
        {
            context.PostCardPremiumTs.Remove(itemToRemove);
            await context.SaveChangesAsync();
        }
    }
    #endregion

    #region PostCardPremiumTypeN
    public IEnumerable<PostCardPremiumTypeModel> Get(
        List<Expression<Func<PostCardPremiumTypeN, bool>>> filterList = null,
        string includeProperties = "")
    {
        // This table is only read in this repository; there is no upsert or delete for it.
        return Task.Run(async () => await GetAsync(filterList, includeProperties)).Result;
    }

    public async Task<IEnumerable<PostCardPremiumTypeModel>> GetAsync(
        List<Expression<Func<PostCardPremiumTypeN, bool>>> filterList = null,
        string includeProperties = "")
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);
        IQueryable<PostCardPremiumTypeN> query = context.PostCardPremiumTypeNs;
        if (filterList is { Count: > 0 })
        {
            foreach (var filter in filterList)
            {
                query = query.Where(filter);
            }
        }

        if (!string.IsNullOrEmpty(includeProperties))
        {
            foreach (var property in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(property);
            }
        }
        var items = await query.ToListAsync();
        return _mapper.Map<List<PostCardPremiumTypeN>, IEnumerable<PostCardPremiumTypeModel>>(items);
    }
    #endregion
    
    #region Stored Procedures

    public async Task CreatePostCardMailingAddresses(int creatorK, DateTime asOfDate, DateTime createdDate)
    {
        // Passes the three arguments straight through to the stored-procedure wrapper; no context
        // is opened here and no result is returned.
        await StoredProcedures.CreatePostCardMailingAddresses(creatorK, asOfDate, createdDate);
    }

    #endregion
    
    #region PostCardMailingAddressT
    public IEnumerable<PostCardMailingAddressModel> Get(
        List<Expression<Func<PostCardMailingAddressT, bool>>> filterList = null,
        string includeProperties = "")
    {
        return Task.Run(async () => await GetAsync(filterList, includeProperties)).Result;
    }

    public async Task<IEnumerable<PostCardMailingAddressModel>> GetAsync(
        List<Expression<Func<PostCardMailingAddressT, bool>>> filterList = null,
        string includeProperties = "")
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);
        IQueryable<PostCardMailingAddressT> query = context.PostCardMailingAddressTs;
        if (filterList is { Count: > 0 })
        {
            foreach (var filter in filterList)
            {
                query = query.Where(filter);
            }
        }

        if (!string.IsNullOrEmpty(includeProperties))
        {
            foreach (var property in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(property);
            }
        }
        var items = await query.ToListAsync();
        return _mapper.Map<List<PostCardMailingAddressT>, IEnumerable<PostCardMailingAddressModel>>(items);
    }

    public async Task BulkUpdateAsync(IEnumerable<PostCardMailingAddressModel> entitiesToUpdate)
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);
        // Maps the models to new, untracked entity instances; no audit timestamps are stamped on
        // this path.
        var mailingAddresses = _mapper.Map<IEnumerable<PostCardMailingAddressModel>, IEnumerable<PostCardMailingAddressT>>(entitiesToUpdate);
        
        // The bulk extension matches rows by primary key and updates them in one batch, outside
        // change tracking, so no `SaveChangesAsync` call is needed.
        await context.BulkUpdateAsync(mailingAddresses);
    }
    #endregion
    
    #region PostcardPagenamN
    public IEnumerable<PostcardPagenamModel> Get(
        List<Expression<Func<PostcardPagenamN, bool>>> filterList = null,
        string includeProperties = "")
    {
        return Task.Run(async () => await GetAsync(filterList, includeProperties)).Result;
    }

    public async Task<IEnumerable<PostcardPagenamModel>> GetAsync(
        List<Expression<Func<PostcardPagenamN, bool>>> filterList = null,
        string includeProperties = "")
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);
        IQueryable<PostcardPagenamN> query = context.PostcardPagenamNs;
        if (filterList is { Count: > 0 })
        {
            foreach (var filter in filterList)
            {
                query = query.Where(filter);
            }
        }

        if (!string.IsNullOrEmpty(includeProperties))
        {
            foreach (var property in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(property);
            }
        }
        var items = await query.ToListAsync();
        return _mapper.Map<List<PostcardPagenamN>, IEnumerable<PostcardPagenamModel>>(items);
    }

    public void Upsert(PostcardPagenamModel entityToUpsert)
    {
        Task.Run(async () => await UpsertAsync(entityToUpsert)).GetAwaiter().GetResult();
    }

    public async Task UpsertAsync(PostcardPagenamModel entityToUpsert)
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);

        PostcardPagenamN objToUpsert;
        // As in the other upserts, a positive key means update and zero or a negative key means
        // insert.
        if (entityToUpsert.PostcardPagenamK > 0)
        {
            objToUpsert = await context.PostcardPagenamNs.SingleOrDefaultAsync(x =>
                x.PostcardPagenamK == entityToUpsert.PostcardPagenamK);
            // This table gets no audit stamps here; the mapping alone decides which fields change.
            _mapper.Map(entityToUpsert, objToUpsert);
            context.PostcardPagenamNs.Update(objToUpsert);
        }
        else
        {
            objToUpsert = _mapper.Map<PostcardPagenamModel, PostcardPagenamN>(entityToUpsert);
            context.PostcardPagenamNs.Add(objToUpsert);
        }

        if (context.Entry(objToUpsert).State != EntityState.Unchanged)
        {
            try
            {
                await context.SaveChangesAsync();
                // Copies the saved key back onto the caller's model.
                entityToUpsert.PostcardPagenamK = objToUpsert.PostcardPagenamK;
            }
            catch (Exception e)
            {
                await StaticLog.LogException(e);
                throw;
            }
        }
    }

    public async Task DeleteAsync(PostcardPagenamModel entityToDelete)
    {
        using var context = DbContextFactory.NewContext<VGContext>(300);

        // Matches on the model's key only; if no row matches, no delete is issued.
        var itemToRemove = await context.PostcardPagenamNs
            .Where(x =>
                x.PostcardPagenamK == entityToDelete.PostcardPagenamK).SingleOrDefaultAsync();

        if (itemToRemove != null)
        {
            context.PostcardPagenamNs.Remove(itemToRemove);
            await context.SaveChangesAsync();
        }
    }
    #endregion
}
