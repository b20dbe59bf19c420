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

    }
}
