using AutoMapper;
using PRIVEMEX.Data;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Repositories.VG;
using PRIVEMEX.Data.Repositories.VG.Extensions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for visitor statistics by partner and year.
    /// </summary>
    public interface IVisitorByPartnerYearRepository
    {
        Task Delete(VisitorsByPartnerYearModel entityToDelete);
        Task<IEnumerable<VisitorsByPartnerYearModel>> GetAsync(Expression<Func<TVVisitorsByPartnerYearT, bool>> filter = null, string includeProperties = "");
        /// <summary>
        /// Rebuilds the table's contents.
        /// </summary>
        Task RefreshTable();
        /// <summary>
        /// Inserts a new row or updates an existing one.
        /// </summary>
        Task UpsertAsync(VisitorsByPartnerYearModel entityToUpsert);
    }

    public partial class VisitorByPartnerYearRepository : GenericRespository<VG_Context>, IVisitorByPartnerYearRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public VisitorByPartnerYearRepository(VG_Context context, IMapper mapper) : base(context) 
        {
            // A null mapper is rejected when the repository is built.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
