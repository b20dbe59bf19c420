/*
 * Blocking Delete wrappers for vote ratings, by ID or by scorecard model.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class VoteRatingsRepository
    {
        // now for the synchronous invocations that some must have
        public void Delete(int ID) => DeleteAsync(ID).Wait();
        /// <summary>
        /// Wait() blocks the calling thread and surfaces any failure as AggregateException.
        /// </summary>
        public void Delete(VoteRatingScorecardModel entityToDelete) => DeleteAsync(entityToDelete).Wait();

    }
}
