/*
 * Reads, writes and deletes authorization role rows, each call with its own disposed VGContext.
 * GetAsync filters AuthorizationRoleNs, eagerly loads named navigations and maps to
 * AuthorizationRoleModel. Unlike the other reads, it logs any error and returns an empty list
 * instead of throwing. UpsertAsync updates for a positive AuthorizationRoleK and inserts
 * otherwise, writing the saved key back. DeleteAsync removes the matching row when found. Get and
 * Upsert block on the async methods.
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
    #region  AuthorizationRoleModel
    public IEnumerable<AuthorizationRoleModel> Get(List<Expression<Func<AuthorizationRoleN, bool>>>? filterList = null, string includeProperties = "")
    {
        // Because GetAsync catches its own errors, Result here yields an empty sequence rather
        // than throwing for query failures.
        return Task.Run(async () => { return await GetAsync(filterList, includeProperties); }).Result;
    }

    public async Task<IEnumerable<AuthorizationRoleModel>> GetAsync(List<Expression<Func<AuthorizationRoleN, bool>>>? filterList = null, string includeProperties = "")
    {
        try
        {
            using (var context = DbContextFactory.NewContext<VGContext>())
            {
                IQueryable<AuthorizationRoleN> query = context.AuthorizationRoleNs;

                if (filterList != null && filterList.Count > 0)
                {
                    foreach (var filter in filterList)
                    {
                        // Chained Where calls keep only roles that satisfy every filter.
                        query = query.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    // Names are split on commas with empty entries removed, and each is passed to
                    // Include.
                    foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        query = query.Include(includeProperty);
                    }
                }

                var resultList = await query.ToListAsync();
                return _mapper.Map<List<AuthorizationRoleN>, IEnumerable<AuthorizationRoleModel>>(resultList);
            }
        }
        catch (Exception ex)
        {
            // Any failure in filtering, including, querying or mapping ends here: it is logged and
            // callers receive an empty list, so they cannot tell it from a query with no matches.
            await StaticLog.LogException(ex);
            return new List<AuthorizationRoleModel>();
        }
    }

    /// <summary>
    /// Blocks the caller until UpsertAsync completes, so a failed save is thrown to the caller.
    /// </summary>
    public void Upsert(AuthorizationRoleModel entityToUpsert)
    {
        Task.Run(async () => { await UpsertAsync(entityToUpsert); }).GetAwaiter().GetResult();
    }

    public async Task UpsertAsync(AuthorizationRoleModel entityToUpsert)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            AuthorizationRoleN objToUpsert;

            /* Update */
            if (entityToUpsert.AuthorizationRoleK > 0)
            {
                // The existing role is loaded into this context before the model is mapped onto
                // it.
                objToUpsert = await context.AuthorizationRoleNs.SingleOrDefaultAsync(x => x.AuthorizationRoleK == entityToUpsert.AuthorizationRoleK);

                _mapper.Map(entityToUpsert, objToUpsert);

                context.AuthorizationRoleNs.Update(objToUpsert);
            }
            /* Insert */
            else
            {
                objToUpsert = _mapper.Map<AuthorizationRoleModel, AuthorizationRoleN>(entityToUpsert);
                context.AuthorizationRoleNs.Add(objToUpsert);
            }

            // Entries left Added or Modified by Add or Update are saved; an Unchanged one would
            // not be.
            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                    entityToUpsert.AuthorizationRoleK = objToUpsert.AuthorizationRoleK;
                }
                catch (Exception ex)
                {
                    // Unlike GetAsync, the save error is rethrown after logging.
                    await StaticLog.LogException(ex);

                    throw;
                }
            }
        }
    }

    public async Task DeleteAsync(AuthorizationRoleModel entityToDelete)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            // Null when no role has this key; throws when more than one does.
            var objToDelete = await context.AuthorizationRoleNs.Where(x => x.AuthorizationRoleK == entityToDelete.AuthorizationRoleK).SingleOrDefaultAsync();
            if (objToDelete != null)
            {
                context.AuthorizationRoleNs.Remove(objToDelete);
                await context.SaveChangesAsync();
            }
        }
    }
    #endregion
}
