/*
 * Loads, saves and deletes marketing events in the VG database, and each call uses its own context
 * that is disposed on return. Entities are mapped to models through AutoMapper. By-ID reads go
 * through the generic GetAsync with the signup-form navigation included. Both delete overloads end
 * in the key-based one.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG;

public class MarketingEventRepository : IMarketingEventRepository
{
    private readonly IMapper _mapper;
    public MarketingEventRepository(IMapper mapper)
    {
        _mapper = mapper;
    }
    /// <summary>
    /// Each read of this property opens a new context only to return the database name that the
    /// context reports.
    /// </summary>
    public static string DatabaseName
    {
        get
        {
            using VGContext dbContext = DbContextFactory.NewContext<VGContext>(300);
            return dbContext.DatabaseName();
        }
    }
    /// <summary>
    /// There is no try/catch here, so query and mapping failures reach the caller. Includes are
    /// comma-separated navigation names, with empty entries dropped.
    /// </summary>
    public async Task<IEnumerable<MarketingEventModel>> GetAsync(Expression<Func<MarketingEventT, bool>>? filter = null, string includeProperties = "")
    {
        using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
        IQueryable<MarketingEventT> query = vgContext.MarketingEventTs;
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
        List<MarketingEventT> lst = await query.AsNoTracking().ToListAsync();
        return _mapper.Map<List<MarketingEventT>, IEnumerable<MarketingEventModel>>(lst);
    }
    public MarketingEventModel GetByID(string ID)
    {
        return Task.Run(async () => { return await GetByIDAsync(ID); }).GetAwaiter().GetResult();
    }
    /// <summary>
    /// Keys are strings here. The result is the first match with its signup form loaded, or null
    /// when none match.
    /// </summary>
    public async Task<MarketingEventModel> GetByIDAsync(string ID)
    {
        Expression<Func<MarketingEventT, bool>> expression = x => x.MarketingEventK == ID;

        var lst = await GetAsync(expression, includeProperties: "SignupFormKNavigation");
        if (lst == null) { return null; }
        return lst.FirstOrDefault();
    }
    public async Task UpsertAsync(MarketingEventModel entityToUpsert)
    {
        // Any failure while saving is logged and then rethrown to the caller.
        try
        {
            using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
            MarketingEventT? itemToUpsert = await vgContext.MarketingEventTs.Where(t => t.MarketingEventK == entityToUpsert.MarketingEventK).FirstOrDefaultAsync();
            if (itemToUpsert == null)
            {
                itemToUpsert = _mapper.Map<MarketingEventModel, MarketingEventT>(entityToUpsert);
                // The navigation is cleared before Add. EF Core also tracks entities reachable
                // through navigations, so this keeps the mapped signup form from being inserted or
                // attached along with the event.
                itemToUpsert.SignupFormKNavigation = null!;
                vgContext.MarketingEventTs.Add(itemToUpsert);
            }
            else
            {
                _mapper.Map(entityToUpsert, itemToUpsert);
                // Cleared again after mapping, for the same reason, before Update walks the entity
                // graph.
                itemToUpsert.SignupFormKNavigation = null!;
                vgContext.MarketingEventTs.Update(itemToUpsert);
            }
            // Add and Update leave the entry Added or Modified, so the save runs in both branches
            // and the stored key is copied back to the model.
            if (vgContext.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await vgContext.SaveChangesAsync();
                entityToUpsert.MarketingEventK = itemToUpsert.MarketingEventK;
            }
        }
        catch (Exception ex)
        {
            await StaticLog.LogException(ex);
            throw;
        }
    }
    public void Delete(string ID)
    {
        using (var vgContext = DbContextFactory.NewContext<VGContext>(300))
        {
            // Find looks up by primary key, and an unknown ID does nothing.
            MarketingEventT? existing = vgContext.MarketingEventTs.Find(ID);
            if (existing != null)
            {
                vgContext.MarketingEventTs.Remove(existing);
                vgContext.SaveChanges();
            }
        }
    }
    public void Delete(MarketingEventModel entityToDelete)
    {
        Delete(entityToDelete.MarketingEventK);
    }
}
