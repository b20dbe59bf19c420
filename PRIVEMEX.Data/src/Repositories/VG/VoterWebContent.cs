/*
 * Builds the voter web content repository, implementing TalraRiaWebContentRepository, over
 * VG_Context with a required mapper.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class VoterWebContentRepository : GenericRespository<VG_Context>, TalraRiaWebContentRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public VoterWebContentRepository(VG_Context context, IMapper _mapper) : base(context) 
        {
            // The parameter is named _mapper, so the field is set through this.mapper; a null
            // value throws ArgumentNullException.
            this.mapper = _mapper ?? throw new ArgumentNullException(nameof(_mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
