/*
 * Holds the mapper shared by every partial part of AuthorizationRepository and handles
 * authorization rows, which link a role to an item at an access level. GetAsync filters
 * AuthorizationTs, eagerly loads navigations and maps to AuthorizationModel. UpsertAsync inserts a
 * mapped row for a non-positive key but, for an existing row, changes only AccessLevelK;
 * DeleteAsync removes by key. AddMissingAuthorizations gives a role one new authorization per item
 * it lacks, saves, and returns the role reloaded with deeper navigations.
 */
using AutoMapper;

using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;

using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG;

public partial class AuthorizationRepository : IAuthorizationRepository
{
    internal readonly IMapper _mapper;

    public AuthorizationRepository(IMapper mapper) 
    {
        _mapper = mapper;
    }

    #region AuthorizationModel
    public IEnumerable<AuthorizationModel> Get(List<Expression<Func<AuthorizationT, bool>>>? filterList = null, string includeProperties = "")
    {
        // Blocks on GetAsync; its errors come back wrapped in an AggregateException.
        return Task.Run(async () => { return await GetAsync(filterList, includeProperties); }).Result;
    }

    public async Task<IEnumerable<AuthorizationModel>> GetAsync(List<Expression<Func<AuthorizationT, bool>>>? filterList = null, string includeProperties = "")
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            IQueryable<AuthorizationT> query = context.AuthorizationTs;

            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    query = query.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var resultList = await query.ToListAsync();
            return _mapper.Map<List<AuthorizationT>, IEnumerable<AuthorizationModel>>(resultList);
        }
    }

    public void Upsert(AuthorizationModel entityToUpsert)
    {
        // The task is waited on, so the caller sees any failure of the save and the new key is
        // written back before this returns.
        Task.Run(async () => { await UpsertAsync(entityToUpsert); }).GetAwaiter().GetResult();
    }

    public async Task UpsertAsync(AuthorizationModel entityToUpsert)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            AuthorizationT objToUpsert;

            /* Update */
            if (entityToUpsert.AuthorizationK > 0)
            {
                // Loads the existing row so that only its access level is overwritten.
                objToUpsert = await context.AuthorizationTs.SingleOrDefaultAsync(x => x.AuthorizationK == entityToUpsert.AuthorizationK);

                // Only AccessLevelK is copied; other model fields are not applied to an existing
                // row.
                objToUpsert.AccessLevelK = entityToUpsert.AccessLevelK;

                context.AuthorizationTs.Update(objToUpsert);
            }
            /* Insert */
            else
            {
                // A key of zero or below means a new row, built entirely from the mapped model.
                objToUpsert = _mapper.Map<AuthorizationModel, AuthorizationT>(entityToUpsert);
                context.AuthorizationTs.Add(objToUpsert);
            }

            // Update marks the entry Modified and Add marks it Added, so the save runs for both
            // branches.
            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                    entityToUpsert.AuthorizationK = objToUpsert.AuthorizationK;
                }
                catch (Exception ex)
                {
                    await StaticLog.LogException(ex);

                    throw;
                }
            }
        }
    }

    public async Task DeleteAsync(AuthorizationModel entityToDelete)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            // Null if nothing has the key, in which case nothing is removed or saved.
            var objToDelete = await context.AuthorizationTs.Where(x => x.AuthorizationK == entityToDelete.AuthorizationK).SingleOrDefaultAsync();
            if (objToDelete != null)
            {
                context.AuthorizationTs.Remove(objToDelete);
                await context.SaveChangesAsync();
            }
        }
    }
    #endregion


    #region custom methods -----------------------
    public async Task<AuthorizationRoleModel> AddMissingAuthorizations(PersonModel signedInPerson, AuthorizationRoleModel entity)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            // All items are loaded with their areas into this context, so the new rows below can
            // point at tracked items.
            var authItems = context.AuthorizationItemNs
                .Include(x => x.AuthorizationAreaKNavigation)
                .ToList();

            // Loads the role with its existing authorizations and, for each one, the access level
            // and the item with its area.
            AuthorizationRoleN? authRole = await context.AuthorizationRoleNs
                .Where(x => x.AuthorizationRoleK == entity.AuthorizationRoleK)
                .Include(x => x.AuthorizationTs)
                    .ThenInclude(x => x.AccessLevelKNavigation)
                .Include(x => x.AuthorizationTs)
                    .ThenInclude(x => x.AuthorizationItemKNavigation)
                        .ThenInclude(x => x.AuthorizationAreaKNavigation)
                .FirstOrDefaultAsync();

            var entityAuthItems = authRole.AuthorizationTs.Select(a => a.AuthorizationItemKNavigation).ToList();
            // Keeps each item whose key matches no item already held by the role; for items 1, 2
            // and 3 and a role holding only item 2, items 1 and 3 remain.
            var missingAuthItems = authItems.Where(a => entityAuthItems.All(a2 => a2.AuthorizationItemK != a.AuthorizationItemK)).ToList();

            // One timestamp is taken so every added row gets the same CreatedDate.
            DateTime utcTimestamp = DateTime.UtcNow;
            foreach (var item in missingAuthItems)
            {
                // Each new row starts with AccessLevelK 0 and records the signed-in person as
                // creator; adding it to the tracked collection makes the save insert it.
                authRole.AuthorizationTs.Add(new AuthorizationT
                {
                    AccessLevelK = 0,
                    AuthorizationRoleK = authRole.AuthorizationRoleK,
                    AuthorizationItemK = item.AuthorizationItemK,
                    AuthorizationItemKNavigation = item,
                    CreatedBy = signedInPerson.PersK,
                    CreatedDate = utcTimestamp,
                });
            }

            await context.SaveChangesAsync();

            // Reloads in the same context to add the item type and its access-level pairs to each
            // authorization's item, which the first query did not include.
            authRole = await context.AuthorizationRoleNs
                .Where(x => x.AuthorizationRoleK == entity.AuthorizationRoleK)
                .Include(x => x.AuthorizationTs)
                    .ThenInclude(x => x.AccessLevelKNavigation)
                .Include(x => x.AuthorizationTs)
                    .ThenInclude(x => x.AuthorizationItemKNavigation)
                        .ThenInclude(x => x.AuthorizationItemTypeKNavigation)
                            .ThenInclude(x => x.AuthorizationItemTypeAccessLevelRs)
                                .ThenInclude(x => x.AccessLevelKNavigation)

                .FirstOrDefaultAsync();

            // Maps the role with its full authorization set, old and new.
            return _mapper.Map<AuthorizationRoleModel>(authRole);
        }
    }
    #endregion
}
