using System.Text;

namespace PRIVEMEX.Libs.Extensions;

public static class StringBuilderExtensions
{
    /// <summary>
    /// Appends the prefix and then the text, always. Unlike ExEntityGridItem.AppendWithPrefixAuto,
    /// blank text is not skipped and the prefix is added even when the builder is empty.
    /// </summary>
    public static void AppendWithPrefix(this StringBuilder sb, string str, string prefix)
    {
        sb.Append(prefix);
        sb.Append(str);
    }
}
