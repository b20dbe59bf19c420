/*
 * Clears, lists and deletes Redis entries, limited to keys that begin with the configured
 * InstanceName, over one connection that is created lazily. Each public method first rejects use
 * after disposal, and then EnsureInitialized connects on the first call. Clearing and listing run
 * Lua scripts that call KEYS with the pattern InstanceName*. Listing removes the prefix from each
 * key so the results can be passed to RemoveAsync, which adds it back. Dispose closes the
 * connection, while the finalizer only marks the instance as disposed.
 */
using Microsoft.Extensions.Caching.StackExchangeRedis;
using Microsoft.Extensions.Options;
using StackExchange.Redis;
using System.Threading.Tasks;

namespace PRIVEMEX.Data.Services
{
    public class DistributedCacheService : IDisposable, IDistributedCacheService
    {
        /// <summary>
        /// Deletes the matching keys one at a time inside the script; KEYS walks the entire
        /// keyspace.
        /// </summary>
        private const string ClearCacheLuaScript = @"for _,k in ipairs(redis.call('KEYS', ARGV[1])) do
    redis.call('DEL', k)
end";

        private const string GetKeysLuaScript = @"return redis.call('keys', ARGV[1])";

        private readonly RedisCacheOptions options;
        private ConnectionMultiplexer? connection;
        private IDatabase? cache;
        private bool isDisposed;

        public DistributedCacheService(IOptions<RedisCacheOptions> redisCacheOptions)
        {
            options = redisCacheOptions.Value;
        }
        ~DistributedCacheService()
        {
            Dispose(false);
        }

        public async Task ClearAsync()
        {
            ThrowIfDisposed();

            await EnsureInitialized();

            // If InstanceName is null, interpolation gives just "*", which matches every key in
            // the database.
            RedisValue[] args = new RedisValue[] { $"{options.InstanceName}*" };

            await cache!.ScriptEvaluateAsync(ClearCacheLuaScript, null, args);
        }

        public async Task<IEnumerable<string>> GetKeysAsync()
        {
            ThrowIfDisposed();

            await EnsureInitialized();

            RedisValue[] args = new RedisValue[] { $"{options.InstanceName}*" };

            var redisResult = await cache!.ScriptEvaluateAsync(GetKeysLuaScript, null, args);

            // Returned keys have the InstanceName prefix removed, matching what RemoveAsync
            // expects.
            int prefixLength = options.InstanceName?.Length ?? 0;
            // Stripping the prefix: with InstanceName "app:", the key "app:user1" is returned as
            // "user1".
            return ((RedisResult[])redisResult!).Select(x => x.ToString()!.Substring(prefixLength)).ToArray();
        }

        public async Task RemoveAsync(string[] keys)
        {
            ThrowIfDisposed();

            if (keys is null)
            {
                throw new ArgumentNullException(nameof(keys));
            }

            await EnsureInitialized();

            // Adds the prefix back, so "user1" becomes "app:user1" again.
            RedisKey[] redisKeys = keys.Select(x => (RedisKey)(options.InstanceName + x)).ToArray();

            await cache!.KeyDeleteAsync(redisKeys);
            
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When called from the finalizer (disposing is false), the connection is left alone and
        /// only the flag is set.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing && connection != null)
                {
                    connection.Close();
                }

                isDisposed = true;
            }
        }

        private void ThrowIfDisposed()
        {
            if (isDisposed)
            {
                throw new ObjectDisposedException(nameof(DistributedCacheService));
            }
        }

        /// <summary>
        /// Creates the connection and database handle on the first call; later calls reuse them.
        /// </summary>
        protected async Task EnsureInitialized()
        {
            if (connection is null)
            {
                connection = await ConnectionMultiplexer.ConnectAsync(options.Configuration!);
                cache = connection.GetDatabase();
            }
        }
    }
}
