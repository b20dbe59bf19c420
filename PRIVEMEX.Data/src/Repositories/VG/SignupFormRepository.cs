/*
 * Builds the signup form repository over VG_Context with a required AutoMapper instance held in
 * the mapper field.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class SignupFormRepository : GenericRespository<VG_Context>, ISignupFormRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public SignupFormRepository(VG_Context context, IMapper mapper) : base(context) 
        {
            // A null mapper throws ArgumentNullException here, so later calls can use the mapper
            // without checking it.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
