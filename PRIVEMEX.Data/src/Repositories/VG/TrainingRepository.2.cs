/*
 * Builds the training repository over VG_Context with a required AutoMapper instance held in the
 * mapper field.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using PRIVEMEX.Data.Models.VG;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class TrainingRepository : GenericRespository<VG_Context>, ITrainingRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public TrainingRepository(VG_Context context, IMapper mapper) : base(context) 
        {
            // A null mapper throws ArgumentNullException at construction, so training operations
            // never start without one.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
