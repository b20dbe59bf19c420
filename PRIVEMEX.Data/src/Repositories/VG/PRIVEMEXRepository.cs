namespace PRIVEMEX.Data.Repositories.VG
{
    /// <summary>
    /// The service type VGRepository is registered under: context-level operations on the VG
    /// database.
    /// </summary>
    public interface PRIVEMEXRepository : IContextRepository
    {
    }
}
