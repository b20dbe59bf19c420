/*
 * Keeps US state rows and their election-data rows current. Each update method maps the incoming
 * model to a new entity with the injected mapper, flags a fixed set of columns as modified on the
 * context's entry for that entity, then hands it to UpsertAsync. A null model is ignored and the
 * returned task completes with no work. Both methods depend on the mapper supplied at
 * construction.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class USStateRepository : GenericRespository<VG_Context>, IUSStateRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public USStateRepository(VG_Context context, IMapper mapper) : base(context)
        {
            // A null mapper fails here with ArgumentNullException rather than later inside an
            // update call.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================

        #region PRIVATE_MEMBERS ===========================================================================================
        #endregion PRIVATE_MEMBERS ========================================================================================

        #region PUBLIC_MEMBERS ==============================================================================================
        // ------------------------------------------------------------------
        /// <summary>
        ///     Updates the values in the US state table
        /// </summary>
        /// <param name="entityToUpdate">The record to be updated in the US State table</param> 
        public async Task UpdateUSStateAsync(USStateModel entityToUpdate)
        {
            // Null input is skipped silently; the caller gets a completed task and no error.
            if (entityToUpdate != null)
            {
                if (entityToUpdate != null)
                {
                    // Mapping yields a fresh StatesT object rather than one loaded by a query,
                    // which is why the columns to write are flagged by hand below.
                    var t = mapper.Map<StatesT>(entityToUpdate);

                    // Only Active and Statename are flagged here, and the flags must be set before
                    // the object reaches UpsertAsync.
                    this.context.Entry<StatesT>(t).Property(s => s.Active).IsModified = true;
                    this.context.Entry<StatesT>(t).Property(s => s.Statename).IsModified = true;

                    // Awaiting keeps any upsert failure on this method's task.
                    await UpsertAsync(t);
                }
            }
        }

        // ------------------------------------------------------------------
        /// <summary>
        ///     Updates the values in the us state election data table
        /// </summary>
        /// <param name="entityToUpdate">The record to be updated in the US State Election Data table</param> 
        public async Task UpdateUSStateElectionDataAsync(USStateElectionDataModel entityToUpdate)
        {
            if (entityToUpdate != null)
            {
                if (entityToUpdate != null)
                {
                    // As with states, a new entity is built from the model and the columns to
                    // write are flagged on its context entry.
                    var t = mapper.Map<StateElectionDataT>(entityToUpdate);

                    // The primary-registration group: flag, date, next date and month.
                    this.context.Entry<StateElectionDataT>(t).Property(s => s.IsPrimaryReg).IsModified = true;
                    this.context.Entry<StateElectionDataT>(t).Property(s => s.PriRegDate).IsModified = true;
                    this.context.Entry<StateElectionDataT>(t).Property(s => s.NextPriRegDate).IsModified = true;
                    this.context.Entry<StateElectionDataT>(t).Property(s => s.PriRegMonth).IsModified = true;

                    // The vote-by-mail group, then the exception flag, notes and last-update time;
                    // a column left off this list is not flagged here.
                    this.context.Entry<StateElectionDataT>(t).Property(s => s.IsVbm).IsModified = true;
                    this.context.Entry<StateElectionDataT>(t).Property(s => s.VbmStartDate).IsModified = true;
                    this.context.Entry<StateElectionDataT>(t).Property(s => s.NextVbmStartDate).IsModified = true;
                    this.context.Entry<StateElectionDataT>(t).Property(s => s.IsupdateException).IsModified = true; ;
                    this.context.Entry<StateElectionDataT>(t).Property(s => s.ExceptionNotes).IsModified = true;
                    this.context.Entry<StateElectionDataT>(t).Property(s => s.LastUpdate).IsModified = true;


                    // Runs only after all ten columns above have been flagged.
                    await UpsertAsync(t);
                }
            }
        }
        #endregion PUBLIC_MEMBERS ===========================================================================================

        #region PRIVATE_METHODS ===========================================================================================
        #endregion PRIVATE_METHODS ==========================================================================================
    }
}
