using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.Extensions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for trainings and the meetings shown to a person.
    /// </summary>
    public interface ITrainingRepository
    {
        Task<IEnumerable<TrainingModel>> GetAsync(Expression<Func<TrainingT, bool>> filter = null, string includeProperties = "");
        /// <summary>
        /// Meetings before doNotShowBefore are left out.
        /// </summary>
        Task<IEnumerable<MeetingSummaryModel>> GetMeetingSummaryAsync(PersonModel person, DateTime doNotShowBefore);
        /// <summary>
        /// The host person is included by default. Pass an empty string to skip it.
        /// </summary>
        Task<TrainingModel> GetByID(int ID, string includeProperties = "HostPersKNavigation");
        Task UpsertAsync(TrainingModel entityToUpsert);
        /// <summary>
        /// Deletes by key.
        /// </summary>
        void Delete(int ID);
        /// <summary>
        /// Deletes using the model.
        /// </summary>
        void Delete(TrainingModel entityToDelete);
    }

    public partial class TrainingRepository : GenericRespository<VG_Context>, ITrainingRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public TrainingRepository(VG_Context context, IMapper mapper) : base(context) 
        {
            // A null mapper is rejected when the repository is built.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
