using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Data.Libs.Extensions;

public static class EnumHelper
{
    /// <summary>
    /// The one-letter type code that substitution codes of this type carry: each EmailSubsType
    /// value is the character code of its letter.
    /// </summary>
    public static char SubsType(this EmailSubsType subsType) => (char)subsType;
}
