/*
 * Declares CRM form access keyed by int: synchronous delete and lookup, async lookup, filtered
 * read and upsert.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface ICrmFormRepository
    {
        void Delete(CrmFormModel entityToDelete);
        void Delete(int ID);
        /// <summary>
        /// filterList holds CrmFormT expressions, and both parameters are optional.
        /// </summary>
        Task<IEnumerable<CrmFormModel>> GetAsync(List<Expression<Func<CrmFormT, bool>>> filterList = null, string includeProperties = "");
        CrmFormModel GetByID(int ID);
        Task<CrmFormModel> GetByIDAsync(int ID);
        Task UpsertAsync(CrmFormModel entityToUpsert);
    }
}
