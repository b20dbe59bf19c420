/*
 * Stores, reads, copies and deletes signup forms and the signup form locations that point at them,
 * with string keys for forms and int keys for locations. Every method opens its own VGContext
 * through DbContextFactory with 300 passed in and disposes it before returning, so no context or
 * tracked entity is kept between calls. Reads go through the two GetAsync overloads, which apply
 * an optional filter and comma-separated Include paths, load rows without tracking and map them to
 * models with AutoMapper; the ID lookups are built on top of them. Upserts load the row by key,
 * insert a mapped copy or map onto the loaded row, save, and write the key back onto the caller's
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

using AutoMapper;
using System.Linq.Expressions;

using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Libs;
using System.Text.Json;
using PRIVEMEX.Data.Db._Customization.Contexts;

namespace PRIVEMEX.Data.Repositories.VG
{
    using Db = PRIVEMEX.Data.Db.VG;

    public interface ISignupFormRepository
    {
        void Delete(SignupFormModel entityToDelete);
        void Delete(string ID);
        Task<IEnumerable<SignupFormModel>> GetAsync(Expression<Func<SignupFormT, bool>> filter = null, string includeProperties = "");
        SignupFormModel GetByID(string ID);
        Task<SignupFormModel> GetByIDAsync(string ID);
        Task UpsertAsync(SignupFormModel entityToUpsert);
        Task<SignupFormModel> CopyAsync(SignupFormModel entityToCopy, string newSignupFormK);
        void Delete(SignupFormLocationModel entityToDelete);
        Task<IEnumerable<SignupFormLocationModel>> GetAsync(Expression<Func<SignupFormLocationN, bool>> filter = null, string includeProperties = "");
        SignupFormLocationModel GetByID(int ID);
        Task<SignupFormLocationModel> GetByIDAsync(int ID);
        Task UpsertAsync(SignupFormLocationModel entityToUpsert);
    }

    public class SignupFormRepository : ISignupFormRepository
    {
        private readonly IMapper _mapper;
        public SignupFormRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Each read of this property opens a new context only to ask for its database name, then
        /// disposes it.
        /// </summary>
        public static string DatabaseName
        {
            get
            {
                using (var context = DbContextFactory.NewContext<VGContext>(300))
                {
                    return context.DatabaseName();
                }
            }
        }
        /// <summary>
        /// Return a list of signupForms
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includeProperties"></param>
        /// <returns></returns>
        public async Task<IEnumerable<SignupFormModel>> GetAsync(
            Expression<Func<Db.SignupFormT, bool>> filter = null,
            string includeProperties = ""
            )
        {
            // The context is disposed when the method returns, which is after ToListAsync has
            // loaded the rows, so no pending query outlives it.
            using var context = DbContextFactory.NewContext<VGContext>(300);
            var query = context.SignupFormTs.AsQueryable();
            if (filter != null)
            {
                query = query.Where(filter);
            }
            
            if(!String.IsNullOrEmpty(includeProperties))
            {
                // Empty entries are dropped, so "A,,B" gives two Includes; entries are not trimmed
                // here, so names must be written without spaces around the commas.
                foreach (var includeProperty in includeProperties.Split
                    (',', StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }

            // Rows are read without change tracking, so the models returned are not attached to
            // any context.
            var list = await query.AsNoTracking().ToListAsync(); ;
            return this._mapper.Map<List<Db.SignupFormT>, IEnumerable<SignupFormModel>>(list);
        }

        
        /// <summary>
        /// Return a signupForm
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public SignupFormModel GetByID(string ID)
        {
            // Runs the async lookup on a thread-pool thread and blocks the caller until it
            // completes; GetAwaiter().GetResult() rethrows the original exception rather than an
            // AggregateException.
            return Task.Run(async () => { return await GetByIDAsync(ID); }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Return a signupForm
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public async Task<SignupFormModel> GetByIDAsync(string ID)
        {
            Expression<Func<Db.SignupFormT, bool>> filter = x => x.SignupFormK == ID;
            // The form is loaded together with both of its email template navigations.
            var x = await GetAsync(filter, includeProperties: "NewSubscriberEmailTemplateKNavigation,UpdateSubscriberEmailTemplateKNavigation");
            if(x == null)
            {
                return null;
            }
            // FirstOrDefault yields null when no form has that key.
            return x.FirstOrDefault();
        }


        /// <summary>
        /// This will be added or changed, depending on whether the entity Exists in the repository or not
        /// </summary>
        /// <param name="entityToUpsert"></param>
        /// <returns></returns>
        public async Task UpsertAsync(SignupFormModel entityToUpsert)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            // This lookup is tracked, so when a row is found, mapping onto it changes the entity
            // the context will save.
            Db.SignupFormT item = await context.SignupFormTs.FirstOrDefaultAsync(t => t.SignupFormK == entityToUpsert.SignupFormK);
            if (item == null)
            {
                try
                {
                    // A failure while mapping or adding is logged and then rethrown unchanged by
                    // the bare throw.
                    item = _mapper.Map<Db.SignupFormT>(entityToUpsert);
                    context.SignupFormTs.Add(item);
                }
                catch (Exception ex)
                {
                    await StaticLog.LogException(ex);
                    throw;
                }
            }
            else
            {
                try
                {
                    // Mapping into the existing instance copies the model's values onto the
                    // tracked row; Update marks the entity as Modified.
                    this._mapper.Map<SignupFormModel, Db.SignupFormT>(entityToUpsert, item);
                    context.SignupFormTs.Update(item);
                }
                catch (Exception ex)
                {
                    await StaticLog.LogException(ex);
                    throw;
                }
            }
            if (context.Entry(item).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                // After the save, the row's key is copied back to the caller's model, so a key set
                // during insert reaches the caller.
                entityToUpsert.SignupFormK = item.SignupFormK;
            }
        }

        /// <summary>
        /// Copy an existing signupForm, return the new signupForm
        /// </summary>
        /// <param name="entityToCopy"></param>
        /// <returns></returns>
        public async Task<SignupFormModel> CopyAsync(SignupFormModel entityToCopy, string newSignupFormK)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            var item = await context.SignupFormTs.FirstOrDefaultAsync(t => t.SignupFormK == entityToCopy.SignupFormK);
            // A JSON round trip with System.Text.Json gives a separate instance that the context
            // does not track, so Add inserts it as a new row and the source row is left as it was.
            var newItem = JsonSerializer.Deserialize<Db.SignupFormT>(JsonSerializer.Serialize(item));
            // The new name starts from the caller's model rather than the stored row, and
            // AppendCopyNumber is given every form name currently in the table.
            newItem.Name = StringUtil.AppendCopyNumber(entityToCopy.Name, context.SignupFormTs.Select(t => t.Name).ToArray());
            // The caller supplies the new key; every other value comes from the source row.
            newItem.SignupFormK = newSignupFormK;
            context.SignupFormTs.Add(newItem);
            await context.SaveChangesAsync();
            // The returned model is mapped from the saved clone; no navigations are loaded for it.
            return this._mapper.Map<Db.SignupFormT, SignupFormModel>(newItem);
        }

        /// <summary>
        /// Delete one signupForm
        /// </summary>
        /// <param name="ID"></param>
        public void Delete(string ID)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            // Find looks the row up by primary key; if none is found, nothing is removed or saved.
            Db.SignupFormT entityToDelete = context.SignupFormTs.Find(ID);
            if (entityToDelete != null)
            {
                context.SignupFormTs.Remove(entityToDelete);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Delete one signupForm
        /// </summary>
        /// <param name="entityToDelete"></param>
        public void Delete(SignupFormModel entityToDelete)
        {
            // Only the model's key is used to pick the row to delete.
            Delete(entityToDelete.SignupFormK);
        }


        public async Task<IEnumerable<SignupFormLocationModel>> GetAsync(
            Expression<Func<Db.SignupFormLocationN, bool>> filter = null,
            string includeProperties = "")
        {
            // The context is disposed asynchronously when the method ends, after the rows are
            // loaded.
            await using var context = DbContextFactory.NewContext<VGContext>(300);

            IQueryable<Db.SignupFormLocationN> query = context.SignupFormLocationNs;

            if (filter != null)
            {
                query = query.Where(filter);
            }

            if (!String.IsNullOrEmpty(includeProperties))
            {
                foreach (var includeProperty in includeProperties.Split
                (',', StringSplitOptions.RemoveEmptyEntries))
                {
                    // Unlike the form overload, names are trimmed here, so "A, B" also works.
                    query = query.Include(includeProperty.Trim());
                }
            }

            var result = await query.AsNoTracking().ToListAsync();
            return _mapper.Map<List<Db.SignupFormLocationN>, IEnumerable<SignupFormLocationModel>>(result);
        }

        public SignupFormLocationModel GetByID(int ID) 
        {
            // Blocks on the async lookup in the same way as the string-keyed GetByID.
            return Task.Run(async () => { return await GetByIDAsync(ID); }).GetAwaiter().GetResult();
        }
        public async Task<SignupFormLocationModel> GetByIDAsync(int ID)
        {
            Expression<Func<Db.SignupFormLocationN, bool>> filter = x => x.SignupFormLocationK == ID;
            // Loads the English and Spanish forms with the location; if no location matches, the
            // result is null.
            var x = await GetAsync(filter, includeProperties: "EnSignupFormKNavigation,EsSignupFormKNavigation");
            if (x == null)
            {
                return null;
            }
            return x.FirstOrDefault();
        }

        public async Task UpsertAsync(SignupFormLocationModel entityToUpsert)
        {
            await using var context = DbContextFactory.NewContext<VGContext>(300);
            // Tracked lookup by location key; a key not found in the table leads to an insert.
            Db.SignupFormLocationN itemToUpsert = await context.SignupFormLocationNs.Where(t => t.SignupFormLocationK == entityToUpsert.SignupFormLocationK).FirstOrDefaultAsync();

            if (itemToUpsert == null)
            {
                //doesn't exist- add new
                itemToUpsert = _mapper.Map<Db.SignupFormLocationN>(entityToUpsert);
                context.SignupFormLocationNs.Add(itemToUpsert);
            }
            else
            {
                //exists, update
                _mapper.Map<SignupFormLocationModel, Db.SignupFormLocationN>(entityToUpsert, itemToUpsert);
                context.SignupFormLocationNs.Update(itemToUpsert);
            }
            if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
            {
                await context.SaveChangesAsync();
                //have to do this for inserts- now it has an ID; otherwise subsequent actions fail
                entityToUpsert.SignupFormLocationK = itemToUpsert.SignupFormLocationK;
            }
        }

        /// <summary>
        /// The model overload of Delete forwards here with the model's key; a missing ID does
        /// nothing.
        /// </summary>
        public void DeleteSignupFormLocation(int ID)
        {
            using var context = DbContextFactory.NewContext<VGContext>(300);
            Db.SignupFormLocationN entityToDelete = context.SignupFormLocationNs.Find(ID);
            if (entityToDelete != null)
            {
                context.SignupFormLocationNs.Remove(entityToDelete);
                context.SaveChanges();
            }
        }


        public void Delete(SignupFormLocationModel entityToDelete)
        {
            DeleteSignupFormLocation(entityToDelete.SignupFormLocationK);
        }

    }
}
