/*
 * Adds blocking wrappers over the async signup form and signup form location operations.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class SignupFormRepository
    {
        // now for the synchronous invocations that some must have
        public void Delete(SignupFormModel entityToDelete) => DeleteAsync(entityToDelete).Wait();
        public void Delete(string ID) => DeleteById(ID);
        /// <summary>
        /// GetAwaiter().GetResult() blocks and rethrows the original exception, where Wait() would
        /// wrap it in AggregateException.
        /// </summary>
        public SignupFormModel GetByID(string ID) => GetByIDAsync(ID).GetAwaiter().GetResult();

        public void Delete(SignupFormLocationModel entityToDelete) => DeleteAsync(entityToDelete).Wait();
        /// <summary>
        /// An int key selects the location overload; a string key selects the form overload above.
        /// </summary>
        public SignupFormLocationModel GetByID(int ID) => GetByIDAsync(ID).GetAwaiter().GetResult();
    }
}
