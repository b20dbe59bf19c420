/*
 * Builds the scoring repository over VG_Context with a required AutoMapper instance, kept for the
 * class's mapping work.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class ScoringRepository : GenericRespository<VG_Context>, IScoringRepository
    {
        /// <summary>
        /// Local mapper reference, assigned once by the constructor.
        /// </summary>
        IMapper mapper = null;

        #region CTOR ======================================================================================================
        // Normal constructor
        public ScoringRepository(VG_Context context, IMapper mapper) : base(context)
        {
            // One chained assignment stores the same mapper in _mapper and in this field; a null
            // mapper throws before either is set.
            _mapper = this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
