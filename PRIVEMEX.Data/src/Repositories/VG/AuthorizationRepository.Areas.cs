/*
 * Reads, writes and deletes authorization area rows, with a fresh VGContext for every call that is
 * disposed when the call ends. GetAsync filters AuthorizationAreaNs, eagerly loads named
 * navigations and maps to AuthorizationAreaModel. UpsertAsync updates when AuthorizationAreaK is
 * positive and inserts otherwise, then stores the key back on the model. DeleteAsync removes the
 * row matching the model's key. Get and Upsert block on the async versions.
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
    #region AuthorizationAreaModel
    public IEnumerable<AuthorizationAreaModel> Get(List<Expression<Func<AuthorizationAreaN, bool>>>? filterList = null, string includeProperties = "")
    {
        // Task.Run moves GetAsync off the caller's context and Result waits for it; errors arrive
        // inside an AggregateException.
        return Task.Run(async () => { return await GetAsync(filterList, includeProperties); }).Result;
    }

    public async Task<IEnumerable<AuthorizationAreaModel>> GetAsync(List<Expression<Func<AuthorizationAreaN, bool>>>? filterList = null, string includeProperties = "")
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            IQueryable<AuthorizationAreaN> query = context.AuthorizationAreaNs;

            if (filterList != null && filterList.Count > 0)
            {
                foreach (var filter in filterList)
                {
                    // Filters are combined with AND by chaining Where calls.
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
            // The list is mapped before the using block disposes the context.
            return _mapper.Map<List<AuthorizationAreaN>, IEnumerable<AuthorizationAreaModel>>(resultList);
        }
    }

    /// <summary>
    /// Blocks the caller until UpsertAsync completes, so a failed save is thrown to the caller.
    /// </summary>
    public void Upsert(AuthorizationAreaModel entityToUpsert)
    {
        Task.Run(async () => { await UpsertAsync(entityToUpsert); }).GetAwaiter().GetResult();
    }

    public async Task UpsertAsync(AuthorizationAreaModel entityToUpsert)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            AuthorizationAreaN objToUpsert;

            /* Update */
            if (entityToUpsert.AuthorizationAreaK > 0)
            {
                // Only keys above zero reach this lookup; zero or negative keys are treated as new
                // rows.
                objToUpsert = await context.AuthorizationAreaNs.SingleOrDefaultAsync(x => x.AuthorizationAreaK == entityToUpsert.AuthorizationAreaK);

                _mapper.Map(entityToUpsert, objToUpsert);

                context.AuthorizationAreaNs.Update(objToUpsert);
            }
            /* Insert */
            else
            {
                objToUpsert = _mapper.Map<AuthorizationAreaModel, AuthorizationAreaN>(entityToUpsert);
                context.AuthorizationAreaNs.Add(objToUpsert);
            }

            // Add leaves the entry Added and Update leaves it Modified, and only an entry that is
            // not Unchanged is saved.
            if (context.Entry(objToUpsert).State != EntityState.Unchanged)
            {
                try
                {
                    await context.SaveChangesAsync();
                    entityToUpsert.AuthorizationAreaK = objToUpsert.AuthorizationAreaK;
                }
                catch (Exception ex)
                {
                    // The exception is logged, then rethrown unchanged so the caller's task
                    // faults.
                    await StaticLog.LogException(ex);

                    throw;
                }
            }
        }
    }

    public async Task DeleteAsync(AuthorizationAreaModel entityToDelete)
    {
        using (var context = DbContextFactory.NewContext<VGContext>())
        {
            // SingleOrDefaultAsync returns null when no row has the key and throws if more than
            // one does.
            var objToDelete = await context.AuthorizationAreaNs.Where(x => x.AuthorizationAreaK == entityToDelete.AuthorizationAreaK).SingleOrDefaultAsync();
            // A missing row is not an error: the call simply saves nothing.
            if (objToDelete != null)
            {
                context.AuthorizationAreaNs.Remove(objToDelete);
                await context.SaveChangesAsync();
            }
        }
    }
    #endregion
}
