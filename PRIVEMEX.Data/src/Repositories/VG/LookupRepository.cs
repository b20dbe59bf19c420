/*
 * Reads, writes and deletes two lookup sets, UrlTypeNs and WinnerStatusNs, through VG contexts
 * that each method opens and disposes itself. Results are mapped between entities and models with
 * the injected AutoMapper instance. Each GetAsync builds an untracked query from an optional
 * filter and a comma-separated include list, and the by-ID methods reuse it with a key filter. The
 * URL-type upsert and delete also write the same row, by the same key, into the VgFinal context
 * after the VG change. Winner statuses touch only VG.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG;

public class LookupRepository : ILookupRepository
{
    internal readonly IMapper _mapper;
    public LookupRepository(IMapper mapper)
    {
        _mapper = mapper;
    }
    /// <summary>
    /// Read failures are logged and swallowed, and the empty list created beforehand is returned
    /// instead, so callers cannot tell an error from a filter that matched no rows.
    /// </summary>
    public async Task<IEnumerable<UrlTypeModel>> GetAsync(Expression<Func<UrlTypeN, bool>>? filter = null, string includeProperties = "")
    {
        using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
        IQueryable<UrlTypeN> query = vgContext.UrlTypeNs;
        if (filter != null)
        {
            _mapper.Map<Expression<Func<UrlTypeN, bool>>>(filter);
            query = query.Where(filter);
        }
        if (!string.IsNullOrEmpty(includeProperties))
        {
            // Include names are split on commas with empty entries dropped, so "A,,B" adds
            // includes for A and B only.
            foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(includeProperty);
            }
        }
        IEnumerable<UrlTypeModel> rtn = new List<UrlTypeModel>();
        try
        {
            // Entities are loaded untracked because the context is disposed when the method
            // returns and the rows are only mapped to models.
            List<UrlTypeN> lst = await query.AsNoTracking().ToListAsync();
            rtn = _mapper.Map<List<UrlTypeN>, IEnumerable<UrlTypeModel>>(lst);
        }
        catch (Exception ex)
        {
            await StaticLog.LogException(ex);
        }
        return rtn;
    }
    /// <summary>
    /// Blocks the calling thread until the async lookup finishes; GetAwaiter().GetResult() rethrows
    /// the original exception rather than wrapping it in an AggregateException.
    /// </summary>
    public UrlTypeModel GetByID(int ID)
    {
        return Task.Run(async () => { return await GetByIDAsync(ID); }).GetAwaiter().GetResult();
    }
    /// <summary>
    /// Returns the first row matching the key, or null when none match, which includes the case
    /// where the read failed and GetAsync returned its empty list.
    /// </summary>
    public async Task<UrlTypeModel> GetByIDAsync(int ID)
    {
        Expression<Func<UrlTypeN, bool>> expression = x => x.UrlTypeK == ID;
        var lst = await GetAsync(expression);
        if (lst == null) { return null; }
        return lst.FirstOrDefault();
    }
    public async Task UpsertAsync(UrlTypeModel entityToUpsert)
    {
        using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
        // The row is loaded with tracking, so the else branch can map the model's values onto the
        // tracked entity in place.
        UrlTypeN? itemToUpsert = await vgContext.UrlTypeNs.Where(t => t.UrlTypeK == entityToUpsert.UrlTypeK).FirstOrDefaultAsync();
        if (itemToUpsert == null)
        {
            itemToUpsert = _mapper.Map<UrlTypeModel, UrlTypeN>(entityToUpsert);
            vgContext.UrlTypeNs.Add(itemToUpsert);
        }
        else
        {
            _mapper.Map(entityToUpsert, itemToUpsert);
            vgContext.UrlTypeNs.Update(itemToUpsert);
        }
        // Add marks the entry Added and Update marks it Modified, so the save runs in both
        // branches. The key is then copied back so that an identity generated on insert reaches
        // both the caller and the VgFinal lookup below.
        if (vgContext.Entry(itemToUpsert).State != EntityState.Unchanged)
        {
            await vgContext.SaveChangesAsync();
            entityToUpsert.UrlTypeK = itemToUpsert.UrlTypeK;
        }
        using VgFinalContext vgfContext = DbContextFactory.NewContext<VgFinalContext>(300);
        UrlTypeFN? fItemToUpsert = await vgfContext.UrlTypeFNs.Where(t => t.UrlTypeK == entityToUpsert.UrlTypeK).FirstOrDefaultAsync();
        if (fItemToUpsert == null)
        {
            fItemToUpsert = new UrlTypeFN() { UrlTypeK = entityToUpsert.UrlTypeK, IsActive = entityToUpsert.IsActive, LogoUrl = entityToUpsert.LogoUrl, SortOrder = entityToUpsert.SortOrder, UrlTypeName = entityToUpsert.UrlTypeName };
            vgfContext.UrlTypeFNs.Add(fItemToUpsert);
        }
        else
        {
            fItemToUpsert.UrlTypeK = entityToUpsert.UrlTypeK;
            fItemToUpsert.IsActive = entityToUpsert.IsActive;
            fItemToUpsert.LogoUrl = entityToUpsert.LogoUrl;
            fItemToUpsert.SortOrder = entityToUpsert.SortOrder;
            fItemToUpsert.UrlTypeName = entityToUpsert.UrlTypeName;
            vgfContext.UrlTypeFNs.Update(fItemToUpsert);
        }
        if (vgfContext.Entry(fItemToUpsert).State != EntityState.Unchanged)
        {
            await vgfContext.SaveChangesAsync();
        }
    }
    public void Delete(UrlTypeModel entityToDelete)
    {
        using (var vgContext = DbContextFactory.NewContext<VGContext>(300))
        {
            UrlTypeN? existing = vgContext.UrlTypeNs.Find(entityToDelete.UrlTypeK);
            if (existing != null)
            {
                vgContext.UrlTypeNs.Remove(existing);
                vgContext.SaveChanges();
            }
            // The VgFinal row is removed by the same key whether or not a VG row was found. Each
            // context saves on its own, so if the second save throws, the VG deletion stays
            // committed.
            using (var dbContext = DbContextFactory.NewContext<VgFinalContext>(300))
            {
                UrlTypeFN? fExisting = dbContext.UrlTypeFNs.Find(entityToDelete.UrlTypeK);
                if (fExisting != null)
                {
                    dbContext.UrlTypeFNs.Remove(fExisting);
                    dbContext.SaveChanges();
                }
            }
        }
    }
    /// <summary>
    /// Same query building, include handling and log-and-return-empty behaviour as the URL-type
    /// GetAsync, applied to WinnerStatusNs.
    /// </summary>
    public async Task<IEnumerable<WinnerStatusModel>> GetAsync(Expression<Func<WinnerStatusN, bool>>? filter = null, string includeProperties = "")
    {
        using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
        IQueryable<WinnerStatusN> query = vgContext.WinnerStatusNs;
        if (filter != null)
        {
            _mapper.Map<Expression<Func<WinnerStatusN, bool>>>(filter);
            query = query.Where(filter);
        }
        if (!string.IsNullOrEmpty(includeProperties))
        {
            foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(includeProperty);
            }
        }
        IEnumerable<WinnerStatusModel> rtn = new List<WinnerStatusModel>();
        try
        {
            List<WinnerStatusN> lst = await query.AsNoTracking().ToListAsync();
            rtn = _mapper.Map<List<WinnerStatusN>, IEnumerable<WinnerStatusModel>>(lst);
        }
        catch (Exception ex)
        {
            await StaticLog.LogException(ex);
        }
        return rtn;
    }
    public WinnerStatusModel GetWinnerStatusByID(int ID)
    {
        return Task.Run(async () => { return await GetWinnerStatusByIDAsync(ID); }).GetAwaiter().GetResult();
    }
    public async Task<WinnerStatusModel> GetWinnerStatusByIDAsync(int ID)
    {
        Expression<Func<WinnerStatusN, bool>> expression = x => x.WinnerStatusK == ID;
        var lst = await GetAsync(expression);
        if (lst == null) { return null; }
        return lst.FirstOrDefault();
    }
    /// <summary>
    /// Unlike the URL-type upsert, only the VG store is written; the key is copied back onto the
    /// model after the save.
    /// </summary>
    public async Task UpsertAsync(WinnerStatusModel entityToUpsert)
    {
        using VGContext vgContext = DbContextFactory.NewContext<VGContext>(300);
        WinnerStatusN? itemToUpsert = await vgContext.WinnerStatusNs.Where(t => t.WinnerStatusK == entityToUpsert.WinnerStatusK).FirstOrDefaultAsync();
        if (itemToUpsert == null)
        {
            itemToUpsert = _mapper.Map<WinnerStatusModel, WinnerStatusN>(entityToUpsert);
            vgContext.WinnerStatusNs.Add(itemToUpsert);
        }
        else
        {
            _mapper.Map(entityToUpsert, itemToUpsert);
            vgContext.WinnerStatusNs.Update(itemToUpsert);
        }
        if (vgContext.Entry(itemToUpsert).State != EntityState.Unchanged)
        {
            await vgContext.SaveChangesAsync();
            entityToUpsert.WinnerStatusK = itemToUpsert.WinnerStatusK;
        }
    }
    /// <summary>
    /// Removes the VG row only if Find locates it by key, so an unknown key does nothing.
    /// </summary>
    public void Delete(WinnerStatusModel entityToDelete)
    {
        using (var vgContext = DbContextFactory.NewContext<VGContext>(300))
        {
            WinnerStatusN? existing = vgContext.WinnerStatusNs.Find(entityToDelete.WinnerStatusK);
            if (existing != null)
            {
                vgContext.WinnerStatusNs.Remove(existing);
                vgContext.SaveChanges();
            }
        }
    }
}
