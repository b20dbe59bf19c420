/*
 * Top-level export object: it reports a schema version built from fixed version fields, a
 * timestamp taken at each read, and the list of elections.
 */
using PRIVEMEX.Data.Libs.Extensions;

namespace PRIVEMEX.Data.Records.Export;

#nullable enable

public class ExportDorviNia
{
    private short majorVer = 1;
    private short minorVer = 0;
    private short patchVer = 1;
    private string preReleaseVersion = "";
    private string buildVersion = "";

    public string SchemaVersion
    {
        get
        {
            var vers = $"{majorVer}.{minorVer}.{patchVer}";
            // With both tags set, for example "rc1" and "42", the result is "1.0.1-rc1+42".
            if (!preReleaseVersion.IsNullOrWhiteSpace()) vers += $"-{preReleaseVersion}";
            if (!buildVersion.IsNullOrWhiteSpace()) vers += $"+{buildVersion}";
            return vers ?? "";
        }
    }

    /// <summary>
    /// Evaluated on every read, so each serialization stamps the current UTC time, formatted by the
    /// current culture.
    /// </summary>
    public string ExportDateTime => DateTime.UtcNow.ToString(System.Globalization.CultureInfo.CurrentCulture) ?? "";
    public IEnumerable<ExportElection>? Elections { get; set; }
}
