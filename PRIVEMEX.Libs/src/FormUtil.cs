/*
 * Builds CSS class strings for form fields, adding "is-invalid" when an error message is present,
 * and reads dictionary entries with empty-string fallbacks.
 */
using System.Collections.Generic;

namespace PRIVEMEX.Libs
{
    public static class FormUtil
    {
        public static string ValidationCSS(string errorMessage, string includeClasses = "")
        {
            return (includeClasses + (String.IsNullOrEmpty(errorMessage) ? "" : " is-invalid")).Trim();
        }
        public static string ValidationCSS(Dictionary<string,string> dictError, string key, string includeClasses = "")
        {
            // A missing key returns includeClasses as given, without the Trim that the other paths
            // apply.
            if (!dictError.ContainsKey(key)){return includeClasses;}
            return (includeClasses + (String.IsNullOrEmpty(dictError[key]) ? "" : " is-invalid")).Trim();
        }

        public static string GetDictString(Dictionary<string, string> dict, string key)
        {
            if (!dict.ContainsKey(key)) { return ""; }
            if (!string.IsNullOrEmpty(dict[key])) { return dict[key]; }
            return "";
        }

    }
}
