using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Repositories.VG
{
    public partial class SingletonRepository
    {
        /// <summary>
        ///     Updates the values in the singleton table
        /// </summary>
        /// <param name="valueToUpdate">The record to be updated in the Singleton table</param>
        /// <returns>Asynchronous task - .NET convention</returns>
        public async Task Update(SingletonModel valueToUpdate)
        {
            // Can we update a null object?
            if (valueToUpdate == null) throw new ArgumentNullException(nameof(valueToUpdate));

            // Try to figure out if we're inserting or performing an update
            var singletonEntity = context.SingletonT.Where(s => s.Skey == valueToUpdate.Skey).SingleOrDefault();
            // When a row with this Skey exists, the tracked row is updated in place. Otherwise a
            // new entity is built for insert.
            if (singletonEntity != null)
            {
                // SetValues copies every mapped scalar, so a null in the model overwrites the
                // stored value.
                var singletonModelToUpdate = mapper.Map<SingletonT>(valueToUpdate);
                // Updating the tracked entity avoids attaching a second instance with the same
                // key, which the change tracker would reject.
                this.context.Entry<SingletonT>(singletonEntity).CurrentValues.SetValues(singletonModelToUpdate);
            }
            else
            {
                // A new row is built from the model when no stored row has this Skey.
                singletonEntity = mapper.Map<SingletonT>(valueToUpdate);
            }

            // Perform the combo update on the basis of insert/update
            try
            {
                // Any failure here is passed on, so the caller learns that the save did not
                // happen.
                await UpsertAsync(singletonEntity);
            }
            catch (Exception ex)
            {
                // The exception is passed on, so the method does not complete normally when
                // nothing was saved.
                ex.Swallow();
                throw;
            }

        }

    }
}
