/*
 * Declares storage for authorizations and the role, area, item, access-level and item-type records
 * around them. Each group is read through Get or GetAsync overloads told apart only by the entity
 * type of their filter list. Writes go through Upsert, UpsertAsync and DeleteAsync overloads told
 * apart by model type. Coverage differs by group: access levels and item types have no delete,
 * item types have no synchronous upsert, and the item-type/access-level link is read-only.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IAuthorizationRepository
    {
        /// <summary>
        /// Takes the signed-in person and a role model, and asynchronously yields a role model.
        /// </summary>
        Task<AuthorizationRoleModel> AddMissingAuthorizations(PersonModel signedInPerson, AuthorizationRoleModel entity);
        /// <summary>
        /// Deletes exist only for authorizations, roles, areas and items.
        /// </summary>
        Task DeleteAsync(AuthorizationModel entityToDelete);
        Task DeleteAsync(AuthorizationRoleModel entityToDelete);
        Task DeleteAsync(AuthorizationAreaModel entityToDelete);
        Task DeleteAsync(AuthorizationItemModel entityToDelete);
        /// <summary>
        /// All six Get overloads have only optional parameters, so Get() or Get(null) cannot be
        /// resolved and callers must pass a typed filter list.
        /// </summary>
        IEnumerable<AuthorizationModel> Get(List<Expression<Func<AuthorizationT, bool>>> filterList = null,
            string includeProperties = "");
        IEnumerable<AuthorizationRoleModel> Get(List<Expression<Func<AuthorizationRoleN, bool>>> filterList = null,
            string includeProperties = "");
        IEnumerable<AuthorizationAreaModel> Get(List<Expression<Func<AuthorizationAreaN, bool>>> filterList = null,
            string includeProperties = "");
        IEnumerable<AuthorizationItemModel> Get(List<Expression<Func<AuthorizationItemN, bool>>> filterList = null,
            string includeProperties = "");
        IEnumerable<AccessLevelModel> Get(List<Expression<Func<AccessLevelN, bool>>> filterList = null,
            string includeProperties = "");
        IEnumerable<AuthorizationItemTypeModel> Get(List<Expression<Func<AuthorizationItemTypeN, bool>>> filterList = null,
            string includeProperties = "");
        /// <summary>
        /// The async reads add a seventh overload, for the item-type/access-level link, with the
        /// same ambiguity rule.
        /// </summary>
        Task<IEnumerable<AuthorizationModel>> GetAsync(List<Expression<Func<AuthorizationT, bool>>> filterList = null,
            string includeProperties = "");
        Task<IEnumerable<AuthorizationRoleModel>> GetAsync(List<Expression<Func<AuthorizationRoleN, bool>>> filterList = null,
            string includeProperties = "");
        Task<IEnumerable<AuthorizationAreaModel>> GetAsync(List<Expression<Func<AuthorizationAreaN, bool>>> filterList = null,
            string includeProperties = "");
        Task<IEnumerable<AuthorizationItemModel>> GetAsync(List<Expression<Func<AuthorizationItemN, bool>>> filterList = null,
            string includeProperties = "");
        Task<IEnumerable<AccessLevelModel>> GetAsync(List<Expression<Func<AccessLevelN, bool>>> filterList = null,
            string includeProperties = "");
        Task<IEnumerable<AuthorizationItemTypeModel>> GetAsync(List<Expression<Func<AuthorizationItemTypeN, bool>>> filterList = null,
            string includeProperties = "");
        /// <summary>
        /// This is the only member touching the item-type/access-level link, and it is an async
        /// read.
        /// </summary>
        Task<IEnumerable<AuthorizationItemTypeAccessLevelModel>> GetAsync(List<Expression<Func<AuthorizationItemTypeAccessLevelR, bool>>> filterList = null,
            string includeProperties = "");
        /// <summary>
        /// Synchronous upserts cover five model types; item types are missing here.
        /// </summary>
        void Upsert(AuthorizationModel entityToUpsert);
        void Upsert(AuthorizationRoleModel entityToUpsert);
        void Upsert(AuthorizationAreaModel entityToUpsert);
        void Upsert(AuthorizationItemModel entityToUpsert);
        void Upsert(AccessLevelModel entityToUpsert);
        Task UpsertAsync(AuthorizationModel entityToUpsert);
        Task UpsertAsync(AuthorizationRoleModel entityToUpsert);
        Task UpsertAsync(AuthorizationAreaModel entityToUpsert);
        Task UpsertAsync(AuthorizationItemModel entityToUpsert);
        Task UpsertAsync(AccessLevelModel entityToUpsert);
        /// <summary>
        /// Item types can be upserted only through this async overload.
        /// </summary>
        Task UpsertAsync(AuthorizationItemTypeModel entityToUpsert);

    }
}
