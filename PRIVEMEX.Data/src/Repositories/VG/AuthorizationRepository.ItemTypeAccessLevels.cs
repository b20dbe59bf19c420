/*
 * Reads and writes the rows pairing an authorization item type with an access level, each call
 * using its own short-lived VGContext. GetAsync filters AuthorizationItemTypeAccessLevelRs,
 * eagerly loads named navigations and maps to AuthorizationItemTypeAccessLevelModel. UpsertAsync
 * identifies a row by both AuthorizationItemTypeK and AccessLevelK rather than a single key. When
 * both are positive it updates the matching row or adds one; otherwise it inserts. Get and Upsert
 * are blocking wrappers over the async methods.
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
    #region AuthorizationItemTypeAccessLevelModel
    public IEnumerable<AuthorizationItemTypeAccessLevelModel> Get(List<Expression<Func<AuthorizationItemTypeAccessLevelR, bool>>>? filterList = null, string includeProperties = "")
    {
        // Blocks on GetAsync; a thrown error comes back wrapped in an AggregateException.
        return Task.Run(async () => { return await GetAsync(filterList, includeProperties); }).Result;
    }

    public async Task<IEnumerable<AuthorizationItemTypeAccessLevelModel>> GetAsync(List<Expression<Func<AuthorizationItemTypeAccessLevelR, bool>>>? filterList = null, string includeProperties = "")
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            IQueryable<AuthorizationItemTypeAccessLevelR> query = context.AuthorizationItemTypeAccessLevelRs;

            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    // Chained Where calls require every filter to hold.
                    query = query.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                // Each non-empty comma-separated entry becomes an Include path.
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var resultList = await query.ToListAsync();
            // Mapping happens while the context is still open.
            return _mapper.Map<List<AuthorizationItemTypeAccessLevelR>, IEnumerable<AuthorizationItemTypeAccessLevelModel>>(resultList);
        }
    }

    /// <summary>
    /// Blocks the caller until UpsertAsync completes, so a failed save is thrown to the caller.
    /// </summary>
    public void Upsert(AuthorizationItemTypeAccessLevelModel entityToUpsert)
    {
        Task.Run(async () => { await UpsertAsync(entityToUpsert); }).GetAwaiter().GetResult();
    }

    public async Task UpsertAsync(AuthorizationItemTypeAccessLevelModel entityToUpsert)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            AuthorizationItemTypeAccessLevelR objToUpsert;

            /* Update */
            if (entityToUpsert.AuthorizationItemTypeK > 0 && entityToUpsert.AccessLevelK > 0)
            {
                // If no row has this pair, a new row is added.
                objToUpsert = await context.AuthorizationItemTypeAccessLevelRs.SingleOrDefaultAsync(
                    x => x.AuthorizationItemTypeK == entityToUpsert.AuthorizationItemTypeK && 
                        x.AccessLevelK == entityToUpsert.AccessLevelK
                        );

                if (objToUpsert == null)
                {
                    objToUpsert = _mapper.Map<AuthorizationItemTypeAccessLevelModel, AuthorizationItemTypeAccessLevelR>(entityToUpsert);
                    context.AuthorizationItemTypeAccessLevelRs.Add(objToUpsert);
                }
                else
                {
                    // An existing pair gets the model's other values mapped onto it and is marked
                    // for update.
                    _mapper.Map(entityToUpsert, objToUpsert);

                    context.AuthorizationItemTypeAccessLevelRs.Update(objToUpsert);
                }
            }
            /* Insert */
            else
            {
                // With either key zero or below, the pair is treated as new and inserted as
                // mapped.
                objToUpsert = _mapper.Map<AuthorizationItemTypeAccessLevelModel, AuthorizationItemTypeAccessLevelR>(entityToUpsert);
                context.AuthorizationItemTypeAccessLevelRs.Add(objToUpsert);
            }

            // The save happens only if the entry is tracked as added or modified; Add and Update
            // both set such a state.
            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                    // Only AuthorizationItemTypeK is copied back; AccessLevelK on the model is
                    // left as it was.
                    entityToUpsert.AuthorizationItemTypeK = objToUpsert.AuthorizationItemTypeK;
                }
                catch (Exception ex)
                {
                    // Logged, then rethrown so the failure still reaches the caller.
                    await StaticLog.LogException(ex);

                    throw;
                }
            }
        }
    }
    #endregion
}
