/*
 * Stores rows that pair a SignedInK with a WorkingOnK and a LookupTime in the VG database, keeping
 * one row per pair. Reads go through an untracked GetAsync that maps entities to models. The by-ID
 * and by-user queries include SignedInKNavigation and WorkingOnKNavigation along with its
 * PersTypeKNavigation. Upserts match on the SignedInK and WorkingOnK pair rather than the row key,
 * and deletes remove by key.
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

public class MostRecentlyViewedRepository : IMostRecentlyViewedRepository
{
    private readonly IMapper _mapper;
    public MostRecentlyViewedRepository(IMapper mapper)
    {
        _mapper = mapper;
    }
    public async Task<IEnumerable<MostRecentlyViewedModel>> GetAsync(Expression<Func<MostRecentlyViewedT, bool>>? filter = null, string includeProperties = "")
    {
        using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
        IQueryable<MostRecentlyViewedT> query = vgContext.MostRecentlyViewedTs;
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
        List<MostRecentlyViewedT> lst = await query.AsNoTracking().ToListAsync();
        return _mapper.Map<List<MostRecentlyViewedT>, IEnumerable<MostRecentlyViewedModel>>(lst);
    }
    public MostRecentlyViewedModel GetByID(int ID)
    {
        return Task.Run(async () => { return await GetByIDAsync(ID); }).GetAwaiter().GetResult();
    }
    public async Task<MostRecentlyViewedModel> GetByIDAsync(int ID)
    {
        Expression<Func<MostRecentlyViewedT, bool>> expression = x => x.MostRecentlyViewedK == ID;

        // The dotted path loads WorkingOnKNavigation and, nested under it, PersTypeKNavigation.
        var lst = await GetAsync(expression, includeProperties: "SignedInKNavigation,WorkingOnKNavigation.PersTypeKNavigation");
        if (lst == null) { return null; }
        return lst.FirstOrDefault();
    }
    /// <summary>
    /// Returns every row for the given SignedInK with the same navigations loaded. No sort is
    /// applied, so the order is whatever the database returns.
    /// </summary>
    public async Task<IEnumerable<MostRecentlyViewedModel>> GetBySignedInK(int persK)
    {
        Expression<Func<MostRecentlyViewedT, bool>> expression = x => x.SignedInK == persK;
        return await GetAsync(expression, includeProperties: "SignedInKNavigation,WorkingOnKNavigation.PersTypeKNavigation");
    }
    public async Task UpsertAsync(MostRecentlyViewedModel entityToUpsert)
    {
        using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
        // Because rows match on the pair and not on MostRecentlyViewedK, a repeat for the same
        // pair updates the existing row. Only LookupTime changes on that row, and the model's
        // other fields are ignored.
        MostRecentlyViewedT? itemToUpsert = await vgContext.MostRecentlyViewedTs.Where(t => t.SignedInK == entityToUpsert.SignedInK && t.WorkingOnK == entityToUpsert.WorkingOnK).FirstOrDefaultAsync();
        if (itemToUpsert != null)
        {
            itemToUpsert.LookupTime = entityToUpsert.LookupTime;
            vgContext.MostRecentlyViewedTs.Update(itemToUpsert);
        }
        else
        {
            itemToUpsert = _mapper.Map<MostRecentlyViewedModel, MostRecentlyViewedT>(entityToUpsert);
            vgContext.MostRecentlyViewedTs.Add(itemToUpsert);
        }
        // Both branches leave the entry Modified or Added, so the save runs and the row's key,
        // whether new or existing, is copied to the model.
        if (vgContext.Entry(itemToUpsert).State != EntityState.Unchanged)
        {
            await vgContext.SaveChangesAsync();
            entityToUpsert.MostRecentlyViewedK = itemToUpsert.MostRecentlyViewedK;
        }
    }
    public void Delete(int ID)
    {
        using (var context = DbContextFactory.NewContext<VGContext>(300))
        {
            MostRecentlyViewedT? existing = context.MostRecentlyViewedTs.Find(ID);
            if (existing != null)
            {
                context.MostRecentlyViewedTs.Remove(existing);
                context.SaveChanges();
            }
        }
    }
    /// <summary>
    /// Deletes by the model's key alone; its other fields are not consulted.
    /// </summary>
    public void Delete(MostRecentlyViewedModel entityToDelete)
    {
        Delete(entityToDelete.MostRecentlyViewedK);
    }
}
