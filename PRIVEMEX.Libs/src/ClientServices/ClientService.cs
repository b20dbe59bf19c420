/*
 * Fetches the caller's public IP address details as JSON through a named HttpClient and maps the
 * fields onto a small model.
 */
#region

using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

using System.Text.Json.Serialization;

#endregion

namespace PRIVEMEX.Libs.ClientServices;

public class ClientService : IClientService
{
    private readonly IHttpClientFactory _httpClientFactory;

    public ClientService(IHttpClientFactory httpClientFactory)
    {
        _httpClientFactory = httpClientFactory;
    }

    public async Task<IpAddressModel> GetUserIPAsync()
    {
        // The client named "GetIP" needs a base address set when it is registered, because only
        // the relative path "/" is requested here.
        return await _httpClientFactory.CreateClient("GetIP").GetFromJsonAsync<IpAddressModel>("/");
    }
}

public class IpAddressModel
{
    [JsonPropertyName("ip")]
    public string IP { get; set; }
    [JsonPropertyName("geo-ip")]
    public string GeoIP { get; set; }
    [JsonPropertyName("API Help")]
    public string APIHelp { get; set; }
}
