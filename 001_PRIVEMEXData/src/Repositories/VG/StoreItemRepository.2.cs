using AutoMapper.Execution;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Contract for store items, with synchronous twins for Get and Upsert.
    /// </summary>
    public interface IStoreItemRepository
    {
        /// <summary>
        /// Deletes one store item.
        /// </summary>
        Task DeleteAsync(StoreItemModel entityToDelete);
        /// <summary>
        /// Blocking form of GetAsync.
        /// </summary>
        IEnumerable<StoreItemModel> Get(List<Expression<Func<StoreItemT, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<StoreItemModel>> GetAsync(List<Expression<Func<StoreItemT, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// Blocking form of UpsertAsync.
        /// </summary>
        void Upsert(StoreItemModel entityToUpsert);
        /// <summary>
        /// Inserts the item when it is new, otherwise updates it.
        /// </summary>
        Task UpsertAsync(StoreItemModel entityToUpsert);
    }

    public partial class StoreItemRepository : GenericRespository<VG_Context>, IStoreItemRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public StoreItemRepository(VG_Context context) : base(context) { }
        #endregion CTOR   =================================================================================================
    }
}
