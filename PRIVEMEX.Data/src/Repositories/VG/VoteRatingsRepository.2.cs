/*
 * Builds the vote ratings repository over VG_Context with a required AutoMapper instance held in
 * the mapper field.
 */
using AutoMapper;
using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class VoteRatingsRepository : GenericRespository<VG_Context>, IVoteRatingsRepository
    {
        #region CTOR ======================================================================================================
        /// <summary>
        /// Both the context and the mapper are needed; the base class receives only the context.
        /// </summary>
        public VoteRatingsRepository(VG_Context context, IMapper mapper) : base(context) 
        {
            // A null mapper throws ArgumentNullException here instead of failing later.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
