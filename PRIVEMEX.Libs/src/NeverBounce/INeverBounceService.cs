using PRIVEMEX.Data.Db.VgCache;

namespace PRIVEMEX.Libs.NeverBounce
{
    public interface INeverBounceService
    {
        void RemoveFromCache(string email);
        /// <summary>
        /// Blocking counterpart of CheckOneAsync.
        /// </summary>
        NeverBounceT CheckOne(string email);
        /// <summary>
        /// The result may come from the cache instead of a fresh call.
        /// </summary>
        Task<NeverBounceT> CheckOneAsync(string email);
    }
}
