namespace PRIVEMEX.Data.Models;

public class ExportAzureBlobArgs
{
    /// <summary>
    /// Azure Blob connection string.
    /// </summary>
    public string ConnectionString { get; set; }
      
    /// <summary>
    /// URL token to the container.
    /// </summary>
    public string Token { get; set; }

    /// <summary>
    /// Container partition base name.
    /// </summary>
    public string ContainerBase { get; set; }

    /// <summary>
    /// Container partition name (computed).
    /// </summary>
    public string ContainerName { get; set; }

    /// <summary>
    /// If the container exists.
    /// </summary>
    public bool ContainerExists { get; set; }

    /// <summary>
    /// Shared Access Signature (SAS) token expiry in days.
    /// </summary>
    public int TokenExpire { get; set; } = 7;
}
