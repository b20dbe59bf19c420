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
    /// Contract for web content entries and their key/value pairs.
    /// </summary>
    public interface TalraRiaWebContentRepository
    {
        /// <summary>
        /// Overloads are chosen by the filter's entity type.
        /// </summary>
        IEnumerable<VoterWebContentModel> Get(List<Expression<Func<VoterWebContentN, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<VoterWebContentModel>> GetAsync(List<Expression<Func<VoterWebContentN, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// Blocking form of UpsertAsync.
        /// </summary>
        void Upsert(VoterWebContentModel entityToUpsert);
        Task UpsertAsync(VoterWebContentModel entityToUpsert);
        Task DeleteAsync(VoterWebContentModel entityToDelete);
        /// <summary>
        /// Reads key/value pair rows.
        /// </summary>
        IEnumerable<VoterWebContentKeyValuePairModel> Get(List<Expression<Func<VoterWebContentKeyValuePairN, bool>>> filterList = null, string includeProperties = "");
        Task<IEnumerable<VoterWebContentKeyValuePairModel>> GetAsync(List<Expression<Func<VoterWebContentKeyValuePairN, bool>>> filterList = null, string includeProperties = "");
        /// <summary>
        /// Blocking form of the key/value pair upsert.
        /// </summary>
        void Upsert(VoterWebContentKeyValuePairModel entityToUpsert);
        Task UpsertAsync(VoterWebContentKeyValuePairModel entityToUpsert);
        Task DeleteAsync(VoterWebContentKeyValuePairModel entityToDelete);
    }

    public partial class VoterWebContentRepository : GenericRespository<VG_Context>, TalraRiaWebContentRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public VoterWebContentRepository(VG_Context context, IMapper _mapper) : base(context) 
        {
            // A null mapper fails construction, naming the _mapper parameter.
            this.mapper = _mapper ?? throw new ArgumentNullException(nameof(_mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
