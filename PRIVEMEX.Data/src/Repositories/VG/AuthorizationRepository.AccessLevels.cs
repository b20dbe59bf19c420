/*
 * Reads and writes access level rows, each call opening its own VGContext and disposing it before
 * it returns. GetAsync narrows AccessLevelNs by every filter, eagerly loads the named navigations
 * and maps the rows to AccessLevelModel. UpsertAsync chooses update or insert from the model's key
 * and copies the stored key back. Get and Upsert run the async versions on the thread pool and
 * block until they finish.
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
    #region AccessLevelModel
    public IEnumerable<AccessLevelModel> Get(List<Expression<Func<AccessLevelN, bool>>>? filterList = null, string includeProperties = "")
    {
        // Result blocks until GetAsync ends; a failure reaches the caller wrapped in an
        // AggregateException.
        return Task.Run(async () => { return await GetAsync(filterList, includeProperties); }).Result;
    }

    public async Task<IEnumerable<AccessLevelModel>> GetAsync(List<Expression<Func<AccessLevelN, bool>>>? filterList = null, string includeProperties = "")
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            IQueryable<AccessLevelN> query = context.AccessLevelNs;

            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    // Each filter adds another Where, so returned rows must match all of them.
                    query = query.Where(filter);
                }
            }

            if (!string.IsNullOrEmpty(includeProperties))
            {
                // Navigation paths are comma-separated and empty entries are dropped, so A,,B
                // includes A, then B.
                foreach (var includeProperty in includeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            var resultList = await query.ToListAsync();
            return _mapper.Map<List<AccessLevelN>, IEnumerable<AccessLevelModel>>(resultList);
        }
    }

    /// <summary>
    /// Blocks the caller until UpsertAsync completes, so a failed save is thrown to the caller.
    /// </summary>
    public void Upsert(AccessLevelModel entityToUpsert)
    {
        Task.Run(async () => { await UpsertAsync(entityToUpsert); }).GetAwaiter().GetResult();
    }

    public async Task UpsertAsync(AccessLevelModel entityToUpsert)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            AccessLevelN objToUpsert;

            /* Update */
            if (entityToUpsert.AccessLevelK > 0)
            {
                // A positive key means the row already exists: it is loaded, the model's values
                // are mapped onto it, and it is marked for update.
                objToUpsert = await context.AccessLevelNs.SingleOrDefaultAsync(x => x.AccessLevelK == entityToUpsert.AccessLevelK);

                _mapper.Map(entityToUpsert, objToUpsert);

                context.AccessLevelNs.Update(objToUpsert);
            }
            /* Insert */
            else
            {
                objToUpsert = _mapper.Map<AccessLevelModel, AccessLevelN>(entityToUpsert);
                context.AccessLevelNs.Add(objToUpsert);
            }

            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                    // On insert the database-generated key is on the entity after saving, so this
                    // hands the new key to the caller's model.
                    entityToUpsert.AccessLevelK = objToUpsert.AccessLevelK;
                }
                catch (Exception ex)
                {
                    await StaticLog.LogException(ex);

                    throw;
                }
            }
        }
    }
    #endregion
}
