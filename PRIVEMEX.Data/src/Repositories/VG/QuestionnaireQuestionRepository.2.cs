/*
 * Builds the questionnaire-question repository on VG_Context; the survey, questionnaire and
 * candidate lookups sit in the queries half of this partial class.
 */
using PRIVEMEX.Data.Db;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class QuestionnaireQuestionRepository : GenericRespository<VG_Context>, IQuestionnaireQuestionRepository
    {
        #region CTOR ======================================================================================================
        /// <summary>
        /// Takes no mapper, so this class maps nothing itself and does its data access through the
        /// base repository and this context.
        /// </summary>
        public QuestionnaireQuestionRepository(VG_Context context) : base(context) { }
        #endregion CTOR   =================================================================================================
    }
}
