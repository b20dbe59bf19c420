/*
 * Declares the visit contact store contract. It offers reads by filter or by int ID in sync and
 * async form, an async upsert, and synchronous deletes by ID or by model.
 */
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models.VgHistory;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using AutoMapper;

namespace PRIVEMEX.Data.Repositories.VgHistory
{
    public interface IVisitContactRepository
    {
        void Delete(int ID);
        void Delete(VisitContactModel entityToDelete);
        /// <summary>
        /// take defaults to 0, alongside a null filter and an empty includeProperties.
        /// </summary>
        Task<IEnumerable<VisitContactModel>> GetAsync(Expression<Func<VisitContactT, bool>> filter = null,
            string includeProperties = "", int take = 0);
        VisitContactModel GetByID(int ID);
        Task<VisitContactModel> GetByIDAsync(int ID);
        Task UpsertAsync(VisitContactModel entityToUpsert);
    }
}
