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
    /// <summary>
    /// Contract for translation metadata (tables and fields) and the translated data itself.
    /// </summary>
    public interface ITranslationRepository
    {
        /// <summary>
        /// Overloads are chosen by the model type passed in.
        /// </summary>
        Task DeleteAsync(TranslatableFieldModel entityToDelete);
        Task DeleteAsync(TranslatableTableModel entityToDelete);
        Task DeleteAsync(TranslationDataModel entityToDelete);
        /// <summary>
        /// Blocking twins of the GetAsync methods, one for each entity type.
        /// </summary>
        IEnumerable<TranslatableFieldModel> Get(List<Expression<Func<TranslatableFieldN, bool>>> filterList = null, string includeProperties = "");
        IEnumerable<TranslatableTableModel> Get(List<Expression<Func<TranslatableTableN, bool>>> filterList = null, string includeProperties = "");
        IEnumerable<TranslationDataModel> Get(List<Expression<Func<TranslationDataT, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// Filters are combined from a list of expressions on each entity type.
        /// </summary>
        Task<IEnumerable<TranslatableFieldModel>> GetAsync(List<Expression<Func<TranslatableFieldN, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<TranslatableTableModel>> GetAsync(List<Expression<Func<TranslatableTableN, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<TranslationDataModel>> GetAsync(List<Expression<Func<TranslationDataT, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// Blocking twins of the UpsertAsync methods.
        /// </summary>
        void Upsert(TranslatableFieldModel entityToUpsert);
        void Upsert(TranslatableTableModel entityToUpsert);
        void Upsert(TranslationDataModel entityToUpsert);
        /// <summary>
        /// Each of these inserts a new row or updates an existing one.
        /// </summary>
        Task UpsertAsync(TranslatableFieldModel entityToUpsert);
        Task UpsertAsync(TranslatableTableModel entityToUpsert);
        Task UpsertAsync(TranslationDataModel entityToUpsert);
    }

    public partial class TranslationRepository : GenericRespository<VG_Context>, ITranslationRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public TranslationRepository(VG_Context context, IMapper mapper) : base(context)
        {
            // The mapper is needed to map each of the three model types.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
