namespace PRIVEMEX.Libs.PrivemexApi
{
    /// <summary>
    /// Implemented by ApiService. There GetListAsync gives null on HTTP error replies, while the
    /// other calls throw.
    /// </summary>
    public interface IApiService
    {
        Task<T?> GetAsync<T>(string endpoint, string parameters = "") where T : class;
        Task<IEnumerable<T>?> GetListAsync<T>(string endpoint, string parameters = "") where T : class;
        Task<T?> PostAsync<T>(string endpoint, object? body) where T : class;
        Task<T?> PostAsync<T>(string endpoint) where T : class;
        Task DeleteAsync<T>(string endpoint) where T : class;
    }
}
