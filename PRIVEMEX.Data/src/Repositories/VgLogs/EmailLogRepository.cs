/*
 * Reads, inserts or updates, and deletes rows in five email-related tables of the VgLogs database:
 * email logs, recipients, recipient logs, event logs and test addresses. It converts between EF
 * Core entities (the T types) and model types with AutoMapper. No context is shared between calls:
 * each method that touches the database opens its own VgLogsContext from DbContextFactory,
 * directly or through the method it calls, and disposes it before returning. Results are therefore
 * detached, and each write commits on its own. The GetAsync overloads are the common read path:
 * the ByID methods build a one-item filter list and pass it through them, and the synchronous ByID
 * wrappers block on those. Upserts look a row up by key, then either add a new entity or copy the
 * model onto the loaded one, and save.
 */
using AutoMapper;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VgLogs;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VgLogs;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VgLogs
{
    /// <summary>
    /// Keeps only the mapper between calls; no connection or context outlives a single method call.
    /// </summary>
    public class EmailLogRepository : IEmailLogRepository
    {
        /// <summary>
        /// Injected mapper used in both directions: entity lists to model sequences on reads, and
        /// models onto new or loaded entities on upserts. Its profiles decide which fields are
        /// copied.
        /// </summary>
        private readonly IMapper _mapper;
        public EmailLogRepository(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Every read of this static property creates a fresh context just to ask it for its
        /// database name, then disposes it. Each access pays for building a context, and it needs
        /// no instance and so no mapper.
        /// </summary>
        public static string DatabaseName
        {
            get
            {
                using (VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300))
                {
                    return context.DatabaseName();
                }
            }
        }

        /// <summary>
        /// Starts from the whole EmailLogTs set and narrows it. With a null or empty filter list
        /// and no includes, it returns every row of the table.
        /// </summary>
        public async Task<IEnumerable<EmailLogModel>> GetAsync(List<Expression<Func<EmailLogT, bool>>> filterList = null, string includeProperties = "")
        {
            VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            try
            {

                IQueryable<EmailLogT> items = context.EmailLogTs;

                // Each filter adds another Where, so the conditions combine with AND. For example,
                // [x => x.EmailLogK > 10, x => x.EmailLogK < 20] keeps keys 11 through 19. The
                // expressions must translate to SQL, because they run in the database when the
                // list is materialized.
                if (filterList != null && filterList.Count > 0)
                {
                    foreach (Expression<Func<EmailLogT, bool>> filter in filterList)
                    {
                        items = items.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    // Navigation names are comma-separated. Empty pieces from ",," or a trailing
                    // comma are dropped, but spaces are not trimmed, so "A, B" asks for " B". A
                    // name that is not a navigation makes the query fail when it runs.
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        items = items.Include(includeProperty);
                    }
                }

                // The query executes here. No tracking is needed because the context is disposed
                // right after and the entities are only copied into models.
                var response = await items.AsNoTracking().ToListAsync();

                // Mapping happens before the finally block disposes the context, so included
                // navigations are already loaded. An empty result list maps to an empty sequence.
                return _mapper.Map<List<EmailLogT>, IEnumerable<EmailLogModel>>(response);
            }
            finally
            {
                // Disposing in finally releases the context even when the query or the mapping
                // throws; the exception still reaches the caller.
                if (context != null)
                    context.Dispose();
            }

        }

        /// <summary>
        /// Runs the async lookup on a thread-pool thread and blocks the caller until it finishes.
        /// GetAwaiter().GetResult() rethrows the original exception rather than an
        /// AggregateException.
        /// </summary>
        public EmailLogModel GetByID(int ID)
        {
            return Task.Run(async () => { return await GetByIDAsync(ID); }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Yields the first matching log with its EmailRecipientTs collection loaded, or null when
        /// no row has that key.
        /// </summary>
        public async Task<EmailLogModel> GetByIDAsync(int ID)
        {
            List<Expression<Func<EmailLogT, bool>>> filterList = new List<Expression<Func<EmailLogT, bool>>>();
            filterList.Add(x => x.EmailLogK == ID);
            var includeProperty = "EmailRecipientTs";
            var items = await GetAsync(filterList, includeProperty);

            if (items == null)
                return null;
            else
                return items.FirstOrDefault();
        }

        /// <summary>
        /// Loads the existing row with tracking on, because the update path copies the model onto
        /// that tracked entity and relies on the context to save it.
        /// </summary>
        public async Task UpsertAsync(EmailLogModel entityToUpsert)
        {
            VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            try
            {
                var itemToUpsert = await context.EmailLogTs.Where(t =>
                t.EmailLogK == entityToUpsert.EmailLogK).FirstOrDefaultAsync();

                // A model whose key matches no row, such as an unset 0 when no row has key 0, is
                // inserted as a new entity. Otherwise the model's values are mapped over the
                // loaded entity.
                if (itemToUpsert == null)
                {
                    // if null add, else update
                    itemToUpsert = _mapper.Map<EmailLogModel, EmailLogT>(entityToUpsert);
                    context.EmailLogTs.Add(itemToUpsert);
                }
                else
                {
                    _mapper.Map(entityToUpsert, itemToUpsert);
                    // Update marks the tracked entity Modified, so its mapped columns are written
                    // on save.
                    context.EmailLogTs.Update(itemToUpsert);
                }

                // Saves only when the entry has a pending change. After the save, the entity's key
                // is copied back, so a caller that passed a new model ends up holding the key of
                // the inserted row.
                if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
                {
                    await context.SaveChangesAsync();
                    entityToUpsert.EmailLogK = itemToUpsert.EmailLogK;
                }
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }

        /// <summary>
        /// Find looks up by primary key, checking the context's tracked entities before the
        /// database; with this fresh context that means a query. A key with no row is ignored
        /// without error.
        /// </summary>
        public void Delete(int ID)
        {
            using (VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300))
            {
                var itemToDelete = context.EmailLogTs.Find(ID);
                if (itemToDelete != null)
                {
                    context.EmailLogTs.Remove(itemToDelete);
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Deletes by the model's key only; no other field is compared, and a null model throws
        /// when its key is read.
        /// </summary>
        public void Delete(EmailLogModel entityToDelete)
        {
            Delete(entityToDelete.EmailLogK);
        }

        /// <summary>
        /// Same read pipeline as the email log overload, over EmailRecipientTs. The overload is
        /// chosen by the entity type of the filter expressions, so a filter list on EmailRecipientT
        /// lands here.
        /// </summary>
        public async Task<IEnumerable<EmailRecipientModel>> GetAsync(List<Expression<Func<EmailRecipientT, bool>>> filterList = null, string includeProperties = "")
        {
            VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            try
            {

                IQueryable<EmailRecipientT> items = context.EmailRecipientTs;

                if (filterList != null && filterList.Count > 0)
                {
                    foreach (Expression<Func<EmailRecipientT, bool>> filter in filterList)
                    {
                        items = items.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        items = items.Include(includeProperty);
                    }
                }

                var response = await items.AsNoTracking().ToListAsync();

                return _mapper.Map<List<EmailRecipientT>, IEnumerable<EmailRecipientModel>>(response);
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

        }

        /// <summary>
        /// Blocking wrapper over GetEmailRecipientByIDAsync, with the same thread-pool hop and
        /// exception behaviour as GetByID.
        /// </summary>
        public EmailRecipientModel GetEmailRecipientByID(int ID)
        {
            return Task.Run(async () => { return await GetEmailRecipientByIDAsync(ID); }).GetAwaiter().GetResult();
        }

        public async Task<EmailRecipientModel> GetEmailRecipientByIDAsync(int ID)
        {
            List<Expression<Func<EmailRecipientT, bool>>> filterList = new List<Expression<Func<EmailRecipientT, bool>>>();
            filterList.Add(x => x.EmailRecipientK == ID);
            // Passes no include string, so the default empty string skips eager loading and only
            // the recipient's own columns are mapped.
            var items = await GetAsync(filterList);

            if (items == null)
                return null;
            else
                return items.FirstOrDefault();
        }

        /// <summary>
        /// Same lookup, add-or-copy and save sequence as the email log upsert, keyed on
        /// EmailRecipientK.
        /// </summary>
        public async Task UpsertAsync(EmailRecipientModel entityToUpsert)
        {
            VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            try
            {
                var itemToUpsert = await context.EmailRecipientTs.Where(t =>
                t.EmailRecipientK == entityToUpsert.EmailRecipientK).FirstOrDefaultAsync();

                if (itemToUpsert == null)
                {
                    // if null add, else update
                    itemToUpsert = _mapper.Map<EmailRecipientModel, EmailRecipientT>(entityToUpsert);
                    context.EmailRecipientTs.Add(itemToUpsert);
                }
                else
                {
                    _mapper.Map(entityToUpsert, itemToUpsert);
                    context.EmailRecipientTs.Update(itemToUpsert);
                }

                if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
                {
                    await context.SaveChangesAsync();
                    // The key is written back only after a save; when nothing was saved, the model
                    // keeps the key it came with.
                    entityToUpsert.EmailRecipientK = itemToUpsert.EmailRecipientK;
                }
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }

        /// <summary>
        /// Named apart from Delete(int), which already deletes email logs. A recipient key with no
        /// row is a silent no-op.
        /// </summary>
        public void DeleteEmailRecipient(int ID)
        {
            using (VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300))
            {
                var itemToDelete = context.EmailRecipientTs.Find(ID);
                if (itemToDelete != null)
                {
                    context.EmailRecipientTs.Remove(itemToDelete);
                    context.SaveChanges();
                }
            }
        }

        public void Delete(EmailRecipientModel entityToDelete)
        {
            DeleteEmailRecipient(entityToDelete.EmailRecipientK);
        }

        /// <summary>
        /// Read pipeline for EmailRecipientLogTs, with the same AND-chained filters, comma-split
        /// includes and no-tracking materialization.
        /// </summary>
        public async Task<IEnumerable<EmailRecipientLogModel>> GetAsync(List<Expression<Func<EmailRecipientLogT, bool>>> filterList = null, string includeProperties = "")
        {
            VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            try
            {

                IQueryable<EmailRecipientLogT> items = context.EmailRecipientLogTs;

                if (filterList != null && filterList.Count > 0)
                {
                    foreach (Expression<Func<EmailRecipientLogT, bool>> filter in filterList)
                    {
                        items = items.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        items = items.Include(includeProperty);
                    }
                }

                var response = await items.AsNoTracking().ToListAsync();

                return _mapper.Map<List<EmailRecipientLogT>, IEnumerable<EmailRecipientLogModel>>(response);
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

        }

        /// <summary>
        /// Blocking wrapper over GetEmailRecipientLogByIDAsync, in the same way as GetByID.
        /// </summary>
        public EmailRecipientLogModel GetEmailRecipientLogByID(int ID)
        {
            return Task.Run(async () => { return await GetEmailRecipientLogByIDAsync(ID); }).GetAwaiter().GetResult();
        }

        public async Task<EmailRecipientLogModel> GetEmailRecipientLogByIDAsync(int ID)
        {
            List<Expression<Func<EmailRecipientLogT, bool>>> filterList = new List<Expression<Func<EmailRecipientLogT, bool>>>();
            filterList.Add(x => x.EmailRecipientLogK == ID);
            // No includes, so only the recipient log row itself is mapped; yields null when the
            // key has no row.
            var items = await GetAsync(filterList);

            if (items == null)
                return null;
            else
                return items.FirstOrDefault();
        }

        /// <summary>
        /// Same add-or-copy upsert, keyed on EmailRecipientLogK, copying that key back to the model
        /// after a save.
        /// </summary>
        public async Task UpsertAsync(EmailRecipientLogModel entityToUpsert)
        {
            VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            try
            {
                var itemToUpsert = await context.EmailRecipientLogTs.Where(t =>
                t.EmailRecipientLogK == entityToUpsert.EmailRecipientLogK).FirstOrDefaultAsync();

                if (itemToUpsert == null)
                {
                    // if null add, else update
                    itemToUpsert = _mapper.Map<EmailRecipientLogModel, EmailRecipientLogT>(entityToUpsert);
                    context.EmailRecipientLogTs.Add(itemToUpsert);
                }
                else
                {
                    _mapper.Map(entityToUpsert, itemToUpsert);
                    context.EmailRecipientLogTs.Update(itemToUpsert);
                }

                if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
                {
                    await context.SaveChangesAsync();
                    entityToUpsert.EmailRecipientLogK = itemToUpsert.EmailRecipientLogK;
                }
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }

        /// <summary>
        /// Named apart from Delete(int) for the same reason as DeleteEmailRecipient. A missing key
        /// leaves the table unchanged.
        /// </summary>
        public void DeleteEmailRecipientLog(int ID)
        {
            using (VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300))
            {
                var itemToDelete = context.EmailRecipientLogTs.Find(ID);
                if (itemToDelete != null)
                {
                    context.EmailRecipientLogTs.Remove(itemToDelete);
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Uses only the model's key, and throws if the model is null.
        /// </summary>
        public void Delete(EmailRecipientLogModel entityToDelete)
        {
            DeleteEmailRecipientLog(entityToDelete.EmailRecipientLogK);
        }

        /// <summary>
        /// Read pipeline for EmailEventLogTs; callers can pass navigation names to load related
        /// rows alongside events.
        /// </summary>
        public async Task<IEnumerable<EmailEventLogModel>> GetAsync(List<Expression<Func<EmailEventLogT, bool>>> filterList = null, string includeProperties = "")
        {
            VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            try
            {

                IQueryable<EmailEventLogT> items = context.EmailEventLogTs;

                if (filterList != null && filterList.Count > 0)
                {
                    foreach (Expression<Func<EmailEventLogT, bool>> filter in filterList)
                    {
                        items = items.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        items = items.Include(includeProperty);
                    }
                }

                var response = await items.AsNoTracking().ToListAsync();

                return _mapper.Map<List<EmailEventLogT>, IEnumerable<EmailEventLogModel>>(response);
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

        }

        /// <summary>
        /// Blocking wrapper over GetEmailEventLogByIDAsync, in the same way as GetByID.
        /// </summary>
        public EmailEventLogModel GetEmailEventLogByID(int ID)
        {
            return Task.Run(async () => { return await GetEmailEventLogByIDAsync(ID); }).GetAwaiter().GetResult();
        }

        public async Task<EmailEventLogModel> GetEmailEventLogByIDAsync(int ID)
        {
            List<Expression<Func<EmailEventLogT, bool>>> filterList = new List<Expression<Func<EmailEventLogT, bool>>>();
            filterList.Add(x => x.EmailEventLogK == ID);
            // The include name must exist as a navigation on EmailEventLogT, or the query fails
            // when it runs; the event's email log is loaded with it.
            var includeProperty = "EmailLogKNavigation";
            var items = await GetAsync(filterList, includeProperty);

            if (items == null)
                return null;
            else
                return items.FirstOrDefault();
        }

        /// <summary>
        /// Same add-or-copy upsert, keyed on EmailEventLogK, copying that key back to the model
        /// after a save.
        /// </summary>
        public async Task UpsertAsync(EmailEventLogModel entityToUpsert)
        {
            VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            try
            {
                var itemToUpsert = await context.EmailEventLogTs.Where(t =>
                t.EmailEventLogK == entityToUpsert.EmailEventLogK).FirstOrDefaultAsync();

                if (itemToUpsert == null)
                {
                    // if null add, else update
                    itemToUpsert = _mapper.Map<EmailEventLogModel, EmailEventLogT>(entityToUpsert);
                    context.EmailEventLogTs.Add(itemToUpsert);
                }
                else
                {
                    _mapper.Map(entityToUpsert, itemToUpsert);
                    context.EmailEventLogTs.Update(itemToUpsert);
                }

                if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
                {
                    await context.SaveChangesAsync();
                    entityToUpsert.EmailEventLogK = itemToUpsert.EmailEventLogK;
                }
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }

        /// <summary>
        /// This entity has no separate int overload. The using declaration disposes the context
        /// when the method returns, and a model whose key has no row leaves the table unchanged.
        /// </summary>
        public void Delete(EmailEventLogModel entityToDelete)
        {
            using VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            var itemToDelete = context.EmailEventLogTs.Find(entityToDelete.EmailEventLogK);
            if (itemToDelete != null)
            {
                context.EmailEventLogTs.Remove(itemToDelete);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Read pipeline for EmailTestAddressTs, with the same AND-chained filters, comma-split
        /// includes and no-tracking materialization.
        /// </summary>
        public async Task<IEnumerable<EmailTestAddressModel>> GetAsync(List<Expression<Func<EmailTestAddressT, bool>>> filterList = null, string includeProperties = "")
        {
            VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            try
            {

                IQueryable<EmailTestAddressT> items = context.EmailTestAddressTs;

                if (filterList != null && filterList.Count > 0)
                {
                    foreach (Expression<Func<EmailTestAddressT, bool>> filter in filterList)
                    {
                        items = items.Where(filter);
                    }
                }

                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split
                        (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        items = items.Include(includeProperty);
                    }
                }

                var response = await items.AsNoTracking().ToListAsync();

                return _mapper.Map<List<EmailTestAddressT>, IEnumerable<EmailTestAddressModel>>(response);
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }

        }

        /// <summary>
        /// Blocking wrapper over GetTestEmailByIDAsync, in the same way as GetByID.
        /// </summary>
        public EmailTestAddressModel GetTestEmailByID(int ID)
        {
            return Task.Run(async () => { return await GetTestEmailByIDAsync(ID); }).GetAwaiter().GetResult();
        }

        public async Task<EmailTestAddressModel> GetTestEmailByIDAsync(int ID)
        {
            List<Expression<Func<EmailTestAddressT, bool>>> filterList = new List<Expression<Func<EmailTestAddressT, bool>>>();
            filterList.Add(x => x.EmailTestAddressK == ID);
            // An empty include string acts the same as passing none, because GetAsync skips the
            // include loop when the string is empty.
            var includeProperty = "";
            var items = await GetAsync(filterList, includeProperty);

            if (items == null)
                return null;
            else
                return items.FirstOrDefault();
        }

        /// <summary>
        /// Same add-or-copy upsert, keyed on EmailTestAddressK, copying that key back to the model
        /// after a save.
        /// </summary>
        public async Task UpsertAsync(EmailTestAddressModel entityToUpsert)
        {
            VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            try
            {
                var itemToUpsert = await context.EmailTestAddressTs.Where(t =>
                t.EmailTestAddressK == entityToUpsert.EmailTestAddressK).FirstOrDefaultAsync();

                if (itemToUpsert == null)
                {
                    // if null add, else update
                    itemToUpsert = _mapper.Map<EmailTestAddressModel, EmailTestAddressT>(entityToUpsert);
                    context.EmailTestAddressTs.Add(itemToUpsert);
                }
                else
                {
                    _mapper.Map(entityToUpsert, itemToUpsert);
                    context.EmailTestAddressTs.Update(itemToUpsert);
                }

                if (context.Entry(itemToUpsert).State != EntityState.Unchanged)
                {
                    await context.SaveChangesAsync();
                    entityToUpsert.EmailTestAddressK = itemToUpsert.EmailTestAddressK;
                }
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }

        /// <summary>
        /// Deletes by the model's key through Find. A null model throws, and a key with no row is
        /// ignored.
        /// </summary>
        public void Delete(EmailTestAddressModel entityToDelete)
        {
            using VgLogsContext context = DbContextFactory.NewContext<VgLogsContext>(300);
            var itemToDelete = context.EmailTestAddressTs.Find(entityToDelete.EmailTestAddressK);
            if (itemToDelete != null)
            {
                context.EmailTestAddressTs.Remove(itemToDelete);
                context.SaveChanges();
            }
        }
    }
}
