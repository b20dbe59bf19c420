using System;
using System.Collections.Generic;

namespace PRIVEMEX.Data.Libs.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// Same as Trim() but if string is null, will return ""
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static string TrimNoNull(this string s)
    {
        // Whitespace-only input returns "" as well, not just null.
        if (!string.IsNullOrWhiteSpace(s))
            return s.Trim();
        return "";
    }

    /// <summary>
    /// Will return 'defaultValue' if input is null or empty
    /// </summary>
    /// <param name="s"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static string SafeTrim(this string s, string defaultValue = "")
    {
        // Unlike TrimNoNull, a whitespace-only string is trimmed to "" rather than replaced by
        // defaultValue.
        if (!string.IsNullOrEmpty(s))
            return s.Trim();
        return defaultValue;
    }

    /// <summary>
    /// With no trimChars passed, Trim strips whitespace as the other overload does.
    /// </summary>
    public static string SafeTrim(this string s, string defaultValue = "", params char[]? trimChars)
    {
        if (!string.IsNullOrEmpty(s))
            return s.Trim(trimChars);
        return defaultValue;
    }

    public static string RemoveCrLf(this string s)
    {
        if (!string.IsNullOrEmpty(s))
            return s.Replace('\r', ' ').Replace('\n', ' ');
        return "";
    }
    public static string RemoveHtmlTags(this string? input)
    {
        if (string.IsNullOrEmpty(input))
            return string.Empty;
        // Use a regular expression to remove HTML tags
        string cleanText = System.Text.RegularExpressions.Regex.Replace(input, @"<.*?>", string.Empty);
        // Trim the result to remove any extra spaces
        return cleanText.Trim();
    }

    /// <summary>
    /// Trimming happens before measuring, so the result is at most maxLength characters of the
    /// trimmed text.
    /// </summary>
    public static string Left(this string? value, int maxLength, bool trimString = true)
    {
        if (value == null)
            return "";
        if (trimString)
            value = value.Trim();
        if (string.IsNullOrEmpty(value))
            return "";

        // A negative length is treated as its absolute value, so Left(-3) behaves like Left(3).
        maxLength = Math.Abs(maxLength);
        if (value.Length > maxLength)
            return value.Substring(0, maxLength);
        return value;
    }
    public static string Right(this string? value, int maxLength, bool trimString = true)
    {
        if (value == null)
            return "";
        if (trimString)
            value = value.Trim();
        if (string.IsNullOrEmpty(value))
            return "";

        maxLength = Math.Abs(maxLength);
        if (value.Length > maxLength)
            return value.Substring(value.Length - maxLength, maxLength);
        return value;
    }

    public static string? Truncate(this string value, int maxLength)
    {
        if (value == null)
            return null;
        // A negative maxLength makes Substring throw; unlike Left, no Abs is applied here.
        return value.Substring(0, Math.Min(value.Length, maxLength));
    }

    /// <summary>
    /// Throws on a null string, since Length is read before any check.
    /// </summary>
    public static string MiddleEllipsis(this string s, int length = 20)
    {
        if (s.Length <= length)
            return s;

        // Four characters are reserved for the "..." and rounding: length 20 keeps 8 at each end,
        // giving 19 characters in all.
        int len = (length - 4) / 2;
        string a = s.Left(len);
        string b = s.Right(len);
        return a + "..." + b;
    }
    /// <summary>
    /// Unlike string.GetHashCode, this result does not change between process runs, so it can be
    /// stored or compared across runs.
    /// </summary>
    public static int GetDeterministicHashCode(this string str)
    {
        // Overflow wraps around on purpose; checked arithmetic would throw on long strings.
        unchecked
        {
            int hash1 = (5381 << 16) + 5381;
            int hash2 = hash1;

            // Even-index characters feed hash1 and odd-index ones hash2, two per loop pass.
            for (int i = 0; i < str.Length; i += 2)
            {
                hash1 = ((hash1 << 5) + hash1) ^ str[i];
                // Stops on an odd-length string before reading past the last character.
                if (i == str.Length - 1)
                    break;
                hash2 = ((hash2 << 5) + hash2) ^ str[i + 1];
            }

            return hash1 + (hash2 * 1566083941);
        }
    }
    public static int GetDeterministicHashCode(this int i)
    {
        return GetDeterministicHashCode(i.ToString());
    }

    /// <summary>
    /// Remove spaces and '(' and ')'
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static string CreateEnumName(this string s)
    {
        s = s.Replace(" ", "");
        s = s.Replace("(", "");
        s = s.Replace(")", "");
        return s;
    }
    /// <summary>
    /// Matching ignores case under the invariant culture; the replacement text is inserted as
    /// given.
    /// </summary>
    public static string ReplaceIgnoreCase(this string s, string oldValue, string newValue)
    {
        if (string.IsNullOrEmpty(oldValue))
            return s;
        int spot = 0;
        while (true)
        {
            spot = s.IndexOf(oldValue, spot, StringComparison.InvariantCultureIgnoreCase);
            if (spot < 0)
                break;
            s = s.Substring(0, spot) + newValue + s.Substring(spot + oldValue.Length);
            // Searching resumes after the inserted text, so a newValue containing oldValue does
            // not loop forever.
            spot += (newValue ?? "").Length;
        }
        return s;
    }

    public static bool ContainsIgnoreCase(this string s, string oldValue)
    {
        return s.IndexOf(oldValue, StringComparison.InvariantCultureIgnoreCase) >= 0;
    }

    /// <summary>
    /// Returns the position of the first array entry found, in array order, not the earliest
    /// position in the string; -1 when none match or the array is empty.
    /// </summary>
    public static int IndexOfAny(this string s, string[] searchFor)
    {
        int spot = -1;
        foreach (string item in searchFor)
        {
            spot = s.IndexOf(item);
            if (spot >= 0)
                return spot;
        }
        return spot;
    }

    public static string ToStringOrEmpty(this object? value)
    {
        // Concatenation turns null into "" and calls ToString on anything else.
        return value + "";
    }

    /// <summary>
    /// "_firstName" gives "first Name" and "HTMLParser" gives "HTML Parser"; case of letters is
    /// kept.
    /// </summary>
    public static string FromCamelCase(this string value)
    {
        //Trim leading '_' and convert camelCase to spaces
        return System.Text.RegularExpressions.Regex.Replace(
            System.Text.RegularExpressions.Regex.Replace(
                System.Text.RegularExpressions.Regex.Replace(
                    value.ToStringOrEmpty(), @"^_", "").Trim(), @"([a-z])([A-Z])", "$1 $2").Trim(), @"([A-Z])([A-Z][a-z])", "$1 $2").Trim();
    }

    #region Returning Conversions
    public static int ToInt(this string? s)
    {
        int value;
        if (string.IsNullOrEmpty(s))
        {
            value = 0;
        }
        else
        {
            // "$" and "," are removed so "$1,200" parses as 1200; unparseable or out-of-range text
            // yields 0.
            s = s.Trim().Replace("$", "").Replace(",", "");
            int.TryParse(s, out value);
        }

        return value;
    }


    public static int SafeToInt(this string s, int defaultValue = 0)
    {
        if (string.IsNullOrEmpty(s))
            return defaultValue;
        if (int.TryParse(s.Trim(), out int returnValue))
            return returnValue;
        return defaultValue;
    }

    public static short ToShort(this string? s)
    {
        short value;
        if (string.IsNullOrEmpty(s))
        {
            value = 0;
        }
        else
        {
            s = s.Trim().Replace("$", "").Replace(",", "");
            short.TryParse(s, out value);
        }

        return value;
    }

    public static byte ToByte(this string? s)
    {
        byte value;
        if (string.IsNullOrEmpty(s))
        {
            value = 0;
        }
        else
        {
            s = s.Trim().Replace("$", "").Replace(",", "");
            byte.TryParse(s, out value);
        }

        return value;
    }

    public static decimal ToDecimal(this string? s, decimal defaultValue = 0)
    {
        decimal value;
        if (string.IsNullOrEmpty(s))
        {
            value = defaultValue;
        }
        else
        {
            s = s.Trim().Replace("$", "").Replace(",", "");
            // When parsing fails the result is 0, not defaultValue; defaultValue is used only for
            // null or empty input.
            decimal.TryParse(s, out value);
        }

        return value;
    }

    public static bool ToBool(this string? s)
    {
        bool value;
        if (string.IsNullOrEmpty(s))
        {
            value = false;
        }
        else
        {
            // Only "true"/"false" in any case, with surrounding spaces, parse; "1" or "yes" give
            // false.
            bool.TryParse(s, out value);
        }

        return value;
    }
    public static DateTime ToDateTime(this string? s, DateTime? defaultDate)
    {
        // A null default falls back to the current local time at the moment of the call.
        defaultDate ??= DateTime.Now;
        if (!DateTime.TryParse(s, out DateTime retVal))
            retVal = defaultDate.Value;
        return retVal;
    }

    public static System.Drawing.Color ToColor(this string s, System.Drawing.Color? defaultColor = null)
    {
        System.Drawing.Color ret;
        defaultColor ??= System.Drawing.Color.White;
        if (string.IsNullOrEmpty(s))
            return defaultColor.Value;
        // Accepts "#RRGGBB" forms and known color names; malformed text can throw rather than
        // return the default.
        ret = System.Drawing.ColorTranslator.FromHtml(s);
        if (!ret.IsEmpty)
            return ret;

        return defaultColor.Value;
    }

    #endregion

    public static bool IsDigits(this string? s)
    {
        if (string.IsNullOrEmpty(s))
            return false;
        foreach (char c in s)
        {
            // char.IsDigit accepts Unicode decimal digits from other scripts too, not only 0-9.
            if (!char.IsDigit(c))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Simply calls 'string.IsNullOrEmpty(s)'
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static bool IsNullOrEmpty(this string? s)
    {
        return string.IsNullOrEmpty(s);
    }
    /// <summary>
    /// Simply calls 'string.IsNullOrWhiteSpace(s)'
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static bool IsNullOrWhiteSpace(this string? s)
    {
        return string.IsNullOrWhiteSpace(s);
    }

    public static bool IsNumeric(this string? text)
    {
        return double.TryParse(text, out _);
    }

    public static bool IsPoBox(this string? text)
    {
        // Throws on null despite the nullable parameter; matching is case-insensitive on the three
        // spellings only.
        return (text.ToLower().Contains("po box") || text.ToLower().Contains("p.o. box") || text.ToLower().Contains("p o box"));
    }

    /// <summary>
    /// Used for normalizing names and titles. Not named Normalize, which string's own method would
    /// hide when called on a string.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string NormalizeName(this string value)
    {
        if (value == null)
            return "";
        // Runs of anything but letters, digits, underscore and apostrophe become one space:
        // "O'Brien,  JOHN!" gives "o'brien john".
        value = System.Text.RegularExpressions.Regex.Replace(value, @"[^'\w]+", " ").Trim();
        value = value.ToLower();
        string[] parts = value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        System.Text.StringBuilder sb = new System.Text.StringBuilder("");
        foreach (string s in parts)
        {
            sb.Append(s);
            sb.Append(" ");
        }
        value = sb.ToString().Trim();
        return value;
    }

    /// <summary>
    /// Split a string into a list of strings based on count.
    /// Eg. to split contest name into district, district number, and title, 'partCount' = 3
    /// </summary>
    /// <param name="value">string to split</param>
    /// <param name="partCount">count of the split items</param>
    /// <param name="prefixes">optional prefix for each split item</param>
    /// <returns></returns>
    public static List<string> SplitIntoParts(this string? value, int partCount = 1, string[]? prefixes = null, char separator = '\n', int skipColumn = -1)
    {
        List<string> retVal = new();
        if (value.IsNullOrWhiteSpace())
            return retVal;

        // Prefixes must hold at least partCount entries or indexing throws; a default array gives
        // empty prefixes.
        prefixes ??= new string[partCount];

        string[]? parts = value.Split(separator);
        int count = 0;
        System.Text.StringBuilder sb = new();
        foreach (string? s in parts)
        {
            // skipColumn is 1-based within each group; -1 skips nothing.
            if (count + 1 != skipColumn && !s.IsNullOrWhiteSpace())
                sb.Append($", {prefixes[count]}{s.Trim()}");
            count++;
            if (count == partCount)
            {
                count = 0;
                // Groups with no nonblank parts are dropped; a trailing group shorter than
                // partCount is dropped too.
                if (sb.Length > 2)
                {
                    // Cuts the leading ", " added before the first part.
                    retVal.Add(sb.ToString()[2..]);
                    sb.Clear();
                }
            }
        }

        return retVal;
    }

    /// <summary>
    /// Replaces a collection of lines with a single 'not provided' (fromBallotReady)
    /// if the collection count is less than 1 (eg. collection not provided).
    /// </summary>
    /// <param name="lines">List of lines to check</param>
    /// <param name="fromBallotReady">Flag to indicate if we're using text from BallotREady; this changes the message</param>
    /// <param name="notAvailableText">Text to display if 'fromBallotReady' is True</param>
    /// <param name="notProvidedText">Text to display if 'fromBallotReady' is False</param>
    /// <returns>List<string> with either the original list of lines, or a new list with a single 'not provided' line</returns>
    public static List<string> NotProvided(this List<string> lines, bool fromBallotReady = false, string notAvailableText = "Not available", string notProvidedText = "Candidate did not provide")
    {
        if (lines.Count < 1)
            if (fromBallotReady)
                return new List<string>() { $"({notAvailableText})" };
            else
                return new List<string>() { $"({notProvidedText})" };

        return lines;
    }

    /// <summary>
    /// Remove part from url query parameters
    /// </summary>
    /// <param name="value">will be like "https://www.bing.com/search?p1=hello&key=world" or "https://www.bing.com/search?p1=hello"</param>
    /// <param name="part"></param>
    /// <returns></returns>
    public static string RemovePart(this string value, string part)
    {
        string s = value;
        string lower = s.ToLower();
        // Matches by prefix, so removing "key" also hits a parameter such as "keyword".
        int spot = lower.IndexOf("&" + part.ToLower());
        if (spot < 0)
            spot = lower.IndexOf("?" + part.ToLower());
        if (spot >= 0)
        {
            int spot2 = lower.IndexOf("&", spot + 1);
            if (spot2 >= 0)
            {
                int len = spot2 - spot;
                // If the first parameter was removed, the following "&" is turned into "?" so the
                // query stays valid.
                bool wasFirst = lower[spot] == '?';
                s = s.Remove(spot, len);
                System.Text.StringBuilder sb = new(s);
                if (wasFirst)
                    sb[spot] = '?';
                s = sb.ToString();
            }
            else
            {
                //remove to end
                s = s.Substring(0, spot);
            }
        }
        return s;
    }

    public static string ValueIfEmpty(this string? value, string valueIfEmpty)
    {
        if (string.IsNullOrWhiteSpace(value))
            return valueIfEmpty;
        return value;
    }

    public static string ShowEmpty(this string? s)
    {
        s = s?.Trim() ?? "";
        if (s == "")
            return "(Empty)";
        return s;
    }

    /// <summary>
    /// The list text with item added after separator; an empty list text becomes item alone, and
    /// an empty item leaves the text as it is.
    /// </summary>
    public static string AppendToStringList(this string? s, string? item, string separator)
    {
        if (string.IsNullOrWhiteSpace(item))
            return s ?? "";
        return string.IsNullOrWhiteSpace(s) ? item : s + separator + item;
    }

    public static string ToCSV(this List<string>? list)
    {
        if (list == null)
            return string.Empty;
        return StringUtil.Join(",", true, list.ToArray());
    }

    public static string ConfirmTrailingSlash(this string s)
    {
        // An empty string gets "/" appended; a null one throws.
        if (s.LastIndexOf("/") == s.Length - 1)
            return s;
        return s + "/";
    }
}
