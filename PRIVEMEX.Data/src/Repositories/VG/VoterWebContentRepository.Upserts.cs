/*
 * Synchronous Upsert wrappers for web content and its key-value pairs, each blocking until its
 * async upsert finishes.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class VoterWebContentRepository
    {
        // now for the synchronous invocations that some must have
        public void Upsert(VoterWebContentModel entityToUpsert) => UpsertAsync(entityToUpsert).Wait();

        /// <summary>
        /// The model's type picks which async upsert runs.
        /// </summary>
        public void Upsert(VoterWebContentKeyValuePairModel entityToUpsert) => UpsertAsync(entityToUpsert).Wait();

    }
}
