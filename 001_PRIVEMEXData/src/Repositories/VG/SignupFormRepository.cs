using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// Signup forms are keyed by a string ID, while their locations use an int ID.
    /// </summary>
    public interface ISignupFormRepository
    {
        /// <summary>
        /// Blocking wrapper over DeleteAsync.
        /// </summary>
        void Delete(SignupFormModel entityToDelete);
        void Delete(string ID);
        Task<IEnumerable<SignupFormModel>> GetAsync(Expression<Func<SignupFormT, bool>> filter = null, string includeProperties = "");
        SignupFormModel GetByID(string ID);
        Task<SignupFormModel> GetByIDAsync(string ID);
        Task UpsertAsync(SignupFormModel entityToUpsert);
        /// <summary>
        /// newSignupFormK sets the string key of the copy.
        /// </summary>
        Task<SignupFormModel> CopyAsync(SignupFormModel entityToCopy, string newSignupFormK);
        void Delete(SignupFormLocationModel entityToDelete);
        Task<IEnumerable<SignupFormLocationModel>> GetAsync(Expression<Func<SignupFormLocationN, bool>> filter = null, string includeProperties = "");
        /// <summary>
        /// Uses the int key, so it looks up a location rather than a form.
        /// </summary>
        SignupFormLocationModel GetByID(int ID);
        Task<SignupFormLocationModel> GetByIDAsync(int ID);
        Task UpsertAsync(SignupFormLocationModel entityToUpsert);
    }

    public partial class SignupFormRepository : GenericRespository<VG_Context>, ISignupFormRepository
    {
        #region CTOR ======================================================================================================
        // Normal constructor
        public SignupFormRepository(VG_Context context, IMapper mapper) : base(context) 
        {
            // The mapper is needed for every model conversion in this repository.
            this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion CTOR   =================================================================================================
    }
}
