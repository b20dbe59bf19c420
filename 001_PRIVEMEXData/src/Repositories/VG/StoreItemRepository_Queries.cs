using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class StoreItemRepository 
    {
        // now for the synchronous invocations that some must have
        public void Upsert(StoreItemModel entityToUpsert) => UpsertAsync(entityToUpsert).Wait();
        /// <summary>
        /// .Result blocks the thread and wraps any exception in an AggregateException.
        /// </summary>
        public IEnumerable<StoreItemModel> Get(List<System.Linq.Expressions.Expression<Func<StoreItemT, bool>>>? filterList = null, string includeProperties = "") => GetAsync(filterList, includeProperties).Result;

    }
}
