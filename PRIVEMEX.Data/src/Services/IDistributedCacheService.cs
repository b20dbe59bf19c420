/*
 * Declares maintenance of a distributed cache: listing its keys, removing a chosen set of keys and
 * clearing all of it. The interface does not extend IDisposable, so Dispose must be called
 * explicitly and a using statement will not accept this type.
 */
using PRIVEMEX.Data.Models.PFL;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgHistory;
using PRIVEMEX.Data.Models.VgLogs;
using PRIVEMEX.Data.Repositories.PFL;
using PRIVEMEX.Data.Repositories.VG;
using PRIVEMEX.Data.Repositories.VgHistory;
using PRIVEMEX.Data.Repositories.VgLogs;
using Microsoft.Extensions.Caching.Distributed;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Services
{
	public interface IDistributedCacheService
	{
		public Task ClearAsync();
        void Dispose();
        Task<IEnumerable<string>> GetKeysAsync();
        Task RemoveAsync(string[] keys);
	}
}
