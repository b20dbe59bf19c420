using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Data.Db.VG;

public partial class PersTypeN
{
    /// <summary>
    /// Returns the appropriate EmailIfPersIs value for a person type
    /// based on its associated staff or candidate letter.
    /// </summary>
    public EmailIfPersIs IfPersIs()
    {
        // ToUpper lets lowercase letters match too; a null Category throws here instead of falling
        // through to NotApplicable.
        return Category.ToUpper() switch
        {
            "C" => EmailIfPersIs.Candidate,
            "A" or "P" => EmailIfPersIs.Staff,
            _ => EmailIfPersIs.NotApplicable
        };
    }
}
