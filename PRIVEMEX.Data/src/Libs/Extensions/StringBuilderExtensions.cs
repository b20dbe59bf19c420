using System.Text;
using System.Web;

namespace PRIVEMEX.Data.Libs.Extensions;

public static class StringBuilderExtensions
{
    /// <summary>
    /// Blank values add nothing; the "(Select)" type, also the default, leaves the bracketed suffix
    /// off.
    /// </summary>
    public static void AppendItem(this StringBuilder sb, string val, string type = "(Select)")
    {
        val = HttpUtility.HtmlEncode(val.Trim());
        type = type.Trim();

        if (val == "")
        {
            return;
        }

        if (type == "(Select)")
        {
            sb.AppendFormat("<li>{0}</li>\r\n", val);

            return;
        }

        sb.AppendFormat("<li>{0} ({1})</li>\r\n", val, type);
    }
}
