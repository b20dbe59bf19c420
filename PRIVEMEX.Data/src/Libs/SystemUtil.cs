namespace PRIVEMEX.Data.Libs;

/// <summary>
/// Settings of the running site that the host sets at start.
/// </summary>
public static class SystemUtil
{
    /// <summary>
    /// Put before the host names of the site's links; empty for the live site.
    /// </summary>
    public static string SitePrefix { get; set; } = "";

    /// <summary>
    /// Folder that holds profile images on this machine; empty when there is none.
    /// </summary>
    public static string ProfileImageLocalFolder { get; set; } = "";
}
