/*
 * Reads and writes authorization item type rows through a VGContext created and disposed within
 * each call. GetAsync applies all filters, eagerly loads named navigations and maps the result to
 * AuthorizationItemTypeModel. UpsertAsync updates the row whose AuthorizationItemTypeK matches a
 * positive key, or inserts a new row for zero or below, and returns the stored key through the
 * model. The synchronous methods block on the async ones.
 */
using AutoMapper;

using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;

using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Repositories.VG;

public partial class AuthorizationRepository
{
    #region AuthorizationItemTypeModel
    public IEnumerable<AuthorizationItemTypeModel> Get(List<Expression<Func<AuthorizationItemTypeN, bool>>>? filterList = null, string includeProperties = "")
    {
        // Waits on GetAsync through Result, so an error surfaces as an AggregateException.
        return Task.Run(async () => { return await GetAsync(filterList, includeProperties); }).Result;
    }

    public async Task<IEnumerable<AuthorizationItemTypeModel>> GetAsync(List<Expression<Func<AuthorizationItemTypeN, bool>>>? filterList = null, string includeProperties = "")
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            IQueryable<AuthorizationItemTypeN> query = context.AuthorizationItemTypeNs;

            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    // Every filter narrows the query further; none replaces another.
                    query = query.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Each comma-separated name is passed to Include; empty input skips this loop.
                    query = query.Include(includeProperty);
                }
            }

            var resultList = await query.ToListAsync();
            return _mapper.Map<List<AuthorizationItemTypeN>, IEnumerable<AuthorizationItemTypeModel>>(resultList);
        }
    }

    /// <summary>
    /// Blocks the caller until UpsertAsync completes, and any failure of the save is rethrown to
    /// the caller.
    /// </summary>
    public void Upsert(AuthorizationItemTypeModel entityToUpsert)
    {
        Task.Run(async () => { await UpsertAsync(entityToUpsert); }).GetAwaiter().GetResult();
    }

    public async Task UpsertAsync(AuthorizationItemTypeModel entityToUpsert)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            AuthorizationItemTypeN objToUpsert;

            /* Update */
            if (entityToUpsert.AuthorizationItemTypeK > 0)
            {
                // Loads the tracked row so the mapper can copy the model's values onto it.
                objToUpsert = await context.AuthorizationItemTypeNs.SingleOrDefaultAsync(x => x.AuthorizationItemTypeK == entityToUpsert.AuthorizationItemTypeK);

                _mapper.Map(entityToUpsert, objToUpsert);

                context.AuthorizationItemTypeNs.Update(objToUpsert);
            }
            /* Insert */
            else
            {
                // New rows come straight from the mapped model; the key is read from the entity
                // after saving.
                objToUpsert = _mapper.Map<AuthorizationItemTypeModel, AuthorizationItemTypeN>(entityToUpsert);
                context.AuthorizationItemTypeNs.Add(objToUpsert);
            }

            // Only an entry tracked as changed, as Add and Update leave it, is saved.
            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                    entityToUpsert.AuthorizationItemTypeK = objToUpsert.AuthorizationItemTypeK;
                }
                catch (Exception ex)
                {
                    // Logging does not swallow the error; it is rethrown.
                    await StaticLog.LogException(ex);

                    throw;
                }
            }
        }
    }
    #endregion
}
