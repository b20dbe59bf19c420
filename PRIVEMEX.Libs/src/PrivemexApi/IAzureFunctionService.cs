namespace PRIVEMEX.Libs.PrivemexApi
{
    /// <summary>
    /// Same request shapes as IApiService, without the list and delete calls.
    /// </summary>
    public interface IAzureFunctionService
    {
        Task<T?> GetAsync<T>(string endpoint, string parameters = "") where T : class;
        Task<T?> PostAsync<T>(string endpoint, object? body) where T : class;
        Task<T?> PostAsync<T>(string endpoint) where T : class;
    }
}
