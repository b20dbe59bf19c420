namespace PRIVEMEX.Libs.ClientServices;

public interface IClientService
{
    /// <summary>
    /// Implementations return the current user's IP address as an IpAddressModel.
    /// </summary>
    Task<IpAddressModel> GetUserIPAsync();
}
