namespace PRIVEMEX.Data.Models.VG;

/// <summary>
///     This is a cross reference using TAccess.
///     It is a model vs record because it's a join on user.
/// </summary>
public class AccessModel
{
    /// <summary>
    /// Filled from a join on the user, not stored as a table of its own.
    /// </summary>
    public int AccessK { get; set; }

    public int AccessMask { get; set; }

    public string Enum { get; set; }

    public string Text { get; set; }
}
