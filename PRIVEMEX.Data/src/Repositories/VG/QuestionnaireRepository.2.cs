/*
 * Builds the questionnaire repository over VG_Context with a required AutoMapper instance, which
 * CopyAsync needs to turn copied tag rows into tag models.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class QuestionnaireRepository : GenericRespository<VG_Context>, IQuestionnaireRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public QuestionnaireRepository(VG_Context context, IMapper mapper) : base(context) 
        {
            // Rejecting a null mapper here makes the failure happen at construction, not partway
            // through a copy after question rows have already been upserted.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
