/*
 * Builds the translation repository over VG_Context with a required AutoMapper instance held in
 * the mapper field.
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
    public partial class TranslationRepository : GenericRespository<VG_Context>, ITranslationRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public TranslationRepository(VG_Context context, IMapper mapper) : base(context)
        {
            // A null mapper throws ArgumentNullException here, so translation operations never
            // start without a mapper.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
