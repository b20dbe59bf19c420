/*
 * Declares storage for donors and their previous searches, returning DonorModel and
 * DonorPreviousSearchModel rather than the DonT and DonPrevSearchT entities. Deletes are
 * synchronous and everything else is async.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    public interface IDisplayNameRepository
    {
        /// <summary>
        /// Takes a search word and a donor model and returns only a Task.
        /// </summary>
        Task AddSearchWords(string searchWord, DonorModel donor);

        void Delete(DonorModel entityToDelete);
        void Delete(DonorPreviousSearchModel entityToDelete);
        Task<IEnumerable<DonorModel>> GetAsync(List<Expression<Func<DonT, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// Takes a list of nullable int keys in place of expressions.
        /// </summary>
        Task<IEnumerable<DonorModel>> GetAsync(List<int?> donKList);
        Task<IEnumerable<DonorPreviousSearchModel>> GetAsync(List<Expression<Func<DonPrevSearchT, bool>>> filterList = null, string includeProperties = "");
        Task UpsertAsync(DonorModel entityToUpsert);
        Task UpsertAsync(DonorPreviousSearchModel entityToUpsert);
    }
}
