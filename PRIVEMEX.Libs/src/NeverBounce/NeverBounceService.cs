/*
 * Checks email addresses with the NeverBounce SDK and caches the results in the NeverBounceTs
 * table, so a repeat check inside the revalidation window skips the remote call. CheckOneAsync
 * trims the address and asks CheckCache first. It calls the SDK only on a miss or a stale row, and
 * stores successful replies through CacheIt; CheckOne blocks on it. SDK errors and unsuccessful
 * replies return an unsaved placeholder record instead of throwing. Each helper opens and disposes
 * its own cache context.
 */
using System.Security.Cryptography.X509Certificates;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.VgCache;
using NeverBounce;
using NeverBounce.Models;

namespace PRIVEMEX.Libs.NeverBounce
{
    public class NeverBounceService : INeverBounceService
    {
        private const string RESPONSE_SUCCESS = "success";
        private readonly NeverBounceSdk _neverBounceSdk = new("[NeverBounce Secret Key]");
        /// <summary>
        /// Age in days after which a cached row counts as stale; defaults to 180.
        /// </summary>
        private readonly int _revalidateAfterDays;

        public NeverBounceService(int revalidateAfterDays = 180)
        {
            _revalidateAfterDays = revalidateAfterDays;
        }

        /// <summary>
        /// Deletes the row only if it was written within the last five minutes; a missing or older
        /// row is left alone.
        /// </summary>
        public void RemoveFromCache(string email)
        {
            using var vgCache = DbContextFactory.NewContext<VgCacheContext>(300);
            var cache = vgCache.NeverBounceTs.Find(email);
            if (cache is null || cache.LastUpdate < DateTime.Now.AddMinutes(-5))
            {
                return;
            }

            vgCache.NeverBounceTs.Remove(cache);
            vgCache.SaveChanges();
        }

        public NeverBounceT CheckOne(string email)
        {
            // Blocks the caller until the async check finishes.
            return CheckOneAsync(email).GetAwaiter().GetResult();
        }

        public async Task<NeverBounceT> CheckOneAsync(string email)
        {
            // Null or whitespace-only input throws; otherwise email holds the trimmed address from
            // here on.
            if (email is null || (email = email.Trim()) is "")
            {
                throw new Exception("Email is empty");
            }

            var foundInCache = CheckCache(email);
            if (foundInCache is not null)
            {
                return foundInCache;
            }

            var request = new SingleRequestModel
            {
                email = email,
                address_info = true,
                credits_info = true
            };

            SingleResponseModel? resp;
            try
            {
                resp = await _neverBounceSdk.Single.Check(request);
            }
            catch (Exception ex)
            {
                var errorMessage = ex.Message;
                // Any SDK exception yields ResponseCode "unknown"; nothing is cached, so the next
                // call tries again.
                return new NeverBounceT
                {
                    Email = email,
                    ResponseCode = "unknown",
                    EmailHost = "*",
                    Sugg = "",
                    LastUpdate = DateTime.Now
                };
            }

            try
            {
                if (resp.status != RESPONSE_SUCCESS)
                {
                    throw new Exception("resp.status != ResponseSuccess");
                }
            
                return CacheIt(resp);
            }
            catch (Exception ex)
            {
                var errorMessage = ex.Message;
                // A non-success status or a failure while saving yields ResponseCode "*", which is
                // also not cached.
                return new NeverBounceT
                {
                    Email = email,
                    ResponseCode = "*",
                    EmailHost = "*",
                    Sugg = "",
                    LastUpdate = DateTime.Now
                };
            }
        }

        /// <summary>
        /// With the default 180 days, a row updated 100 days ago is returned; one updated 200 days
        /// ago gives null and forces a fresh SDK call.
        /// </summary>
        private NeverBounceT? CheckCache(string email)
        {
            using var vgCache = DbContextFactory.NewContext<VgCacheContext>(300);
            var cache = vgCache.NeverBounceTs.Find(email);
            if (cache is not null)
            {
                if (cache.LastUpdate > DateTime.Now.AddDays(-_revalidateAfterDays))
                {
                    return cache;
                }
            }

            return null;
        }

        /// <summary>
        /// Upserts keyed by the normalized email from the reply, not the caller's input. Email,
        /// result and host are lowercased, and setting LastUpdate restarts the revalidation window.
        /// </summary>
        private NeverBounceT CacheIt(SingleResponseModel resp)
        {
            using var vgCache = DbContextFactory.NewContext<VgCacheContext>(300);
            var cache = vgCache.NeverBounceTs.Find(resp.address_info.normalized_email);
            var isAdd = false;
            if (cache is null)
            {
                isAdd = true;
                cache = new NeverBounceT();
            }

            cache.Email = resp.address_info.normalized_email.ToLower();
            cache.ResponseCode = resp.result.ToLower();
            cache.EmailHost = resp.address_info.host.ToLower();
            cache.Sugg = resp.suggested_correction;
            cache.LastUpdate = DateTime.Now;

            if (isAdd)
            {
                vgCache.NeverBounceTs.Add(cache);
            }

            vgCache.SaveChanges();

            return cache;
        }
    }
}
