/*
 * Builds the visitor-by-partner-year repository over VG_Context with a required AutoMapper
 * instance held in the mapper field.
 */
using AutoMapper;
using PRIVEMEX.Data;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class VisitorByPartnerYearRepository : GenericRespository<VG_Context>, IVisitorByPartnerYearRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public VisitorByPartnerYearRepository(VG_Context context, IMapper mapper) : base(context) 
        {
            // A null mapper throws ArgumentNullException at construction, so nothing built on this
            // repository runs without a mapper.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
