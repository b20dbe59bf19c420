/*
 * Turns dates, money, phone numbers, zip codes, URLs, names and addresses into display strings,
 * and cleans free text of control characters, punctuation or extra spaces. Many methods return an
 * empty string for null or blank input. FirstCap relies on RemoveExtraSpace, and the string
 * overload of Money parses the text and then calls the decimal overload, so both overloads format
 * alike.
 */
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VgContribs;
using PRIVEMEX.Libs.Extensions;
using System.Globalization;
using System.Text;

namespace PRIVEMEX.Libs;

public static class FormatUtil
{
  public static string ShortDate(DateTime? dt)
  {
    return dt.HasValue ? $"{dt:MM/dd/yyyy}" : "";
  }
  public static string CultureFormatDate(DateTime dateTime, string cultureId)
  {
    // Only the exact id "es-US" gets the Spanish day-first pattern, and other cultures use "MMMM
    // d, yyyy" with their own month names; an unknown id makes CultureInfo throw
    // CultureNotFoundException.
    if (cultureId == "es-US")
    {
      return dateTime.ToString("d' de 'MMMM' de 'yyyy", new CultureInfo(cultureId));
    }
    else
    {
      return dateTime.ToString("MMMM d, yyyy", new CultureInfo(cultureId));
    }
  }
  public static string ShortDateTime(DateTime? dt)
  {
    return dt.HasValue ? $"{dt:MM/dd/yyyy hh:mm tt}" : "";
  }
  public static string LongDate(DateTime? dt)
  {
    if (dt == null || dt < new DateTime(2000, 1, 1))
    {
      return "";
    }
    return dt.Value.ToLongDateString();
  }
  public static string FormatTimestamp(DateTime dateTime)
  {
    // Values at or below DateTimeUtil.MinDate read as "(Never)" and values at or above MaxDate as
    // empty, so those bounds never print as dates.
    if (dateTime <= DateTimeUtil.MinDate) { return "(Never)"; }
    if (dateTime >= DateTimeUtil.MaxDate) { return ""; }
    return $"{dateTime:MM-dd-yy HH:mm}";
  }
  public static string MinutesSeconds(int seconds)
  {
    if (seconds == 0) { return "0m 0s"; }
    // Whole hours are dropped by the modulo: 3725 % 3600 = 125, floor(125 / 60) = 2, and 3725 % 60
    // = 5, so the result is "2m 5s".
    var minutes = Math.Floor((double)(seconds % 3600) / 60);
    var remainingSeconds = Math.Floor((double)(seconds % 60));
    return $"{minutes}m {remainingSeconds}s";
  }
  public static string Money(decimal? d, bool clearZeros = false)
  {
    // Null and zero share one path, giving "0.00" or empty when clearZeros is set; N2 adds group
    // separators, so 1234.5 gives "1,234.50" under en-US.
    if (d.HasValue && d!.Value != decimal.Zero)
    {
      return $"{d:N2}";
    }
    if (clearZeros) { return ""; }
    return "0.00";
  }
  public static string Money(string s, bool clearZeros = false)
  {
    decimal d;
    if (String.IsNullOrEmpty(s))
    {
      d = 0;
    }
    else
    {
      s = s.Trim().Replace("$", "").Replace(",", "");
      d = s.ToDecimal();
    }

    return FormatUtil.Money(d, clearZeros);
  }
  public static string Percent(byte? percent)
  {
    if (!percent.HasValue)
    {
      return "";
    }
    return $"{percent}%";
  }
  public static decimal? ZeroToNull(decimal? d)
  {
    if (d > 0m) { return d; }
    return null;
  }

  public static string FullPhone(string countryCode, string phone)
  {
    // A blank or "1" country code returns phone unchanged; ("52", "555 0100") gives "+52 555
    // 0100".
    if (string.IsNullOrWhiteSpace(countryCode) ||
      countryCode == "1") { return phone; }
    return "+" + countryCode + " " + phone;
  }

  public static string FullName(string firstName = "", string middleName="", string lastName="")
  {
    firstName = (firstName ?? "").Trim();
    middleName = (middleName ?? "").Trim();
    lastName = (lastName ?? "").Trim();

    // Middle is trimmed together with first, so an empty middle name leaves one space: ("A", "",
    // "B") gives "A B".
    var r = (firstName + " " + middleName).Trim() + " " + lastName;
    return r.Trim();
  }

  public static string StripPuctuation(string? s)
  {
    if (String.IsNullOrEmpty(s))
    {
      return "";
    }
    StringBuilder clean = new StringBuilder(s);
    clean.Replace("-", "");
    clean.Replace(".", "");
    clean.Replace(",", "");
    clean.Replace(";", "");
    clean.Replace("'", "");
    clean.Replace("\"", "");
    clean.Replace("(", "");
    clean.Replace(")", "");
    return clean.ToString();
  }

  public static string ReplaceLineFeedWithHTML(string? s)
  {
    if (s == null) { return ""; }
    // CRLF must be replaced first, or each CRLF would become two <br> tags.
    string r = s.Replace("\r\n", "<br>");
    r = r.Replace("\r", "<br>");
    return r.Replace("\n", "<br>");
  }

  public static string FormatOrEmpty(string format, string val)
  {
    if (String.IsNullOrWhiteSpace(val)) { return ""; }
    return String.Format(format, val);
  }

  public static string RemoveControlChars(string s)
  {
    StringBuilder sb = new StringBuilder(s.Length);
    bool skipSpaces = true;
    foreach (var ch in s)
    {
      // Control characters and angle brackets become one space per run; skipSpaces starts true, so
      // leading runs add nothing, and "a\r\n<b>" gives "a b".
      if (char.IsControl(ch) || ch == '<' || ch == '>')
      {
        // skip consecutive spaces
        if (!skipSpaces)
        {
          sb.Append(' ');
        }

        skipSpaces = true;
      }
      else
      {
        sb.Append(ch);
        skipSpaces = false;
      }
    }
    return sb.ToString().Trim();
  }

  public static string Truncate(string s, int length)
  {
    if (s.Length <= length) { return s; }
    return s.Substring(0, length);
  }

  public static string LettersAndDigitsOnly(string? s)
  {
    if (String.IsNullOrWhiteSpace(s)) { return ""; }
    StringBuilder sb = new StringBuilder(s.Length);
    foreach (var ch in s)
    {
      if (char.IsLetterOrDigit(ch))
      {
        sb.Append(ch);
      }
    }
    return sb.ToString();
  }

  public static string DigitsOnly(string? s)
  {
    if (String.IsNullOrWhiteSpace(s)) { return ""; }
    StringBuilder sb = new StringBuilder(s.Length);
    foreach (var ch in s)
    {
      if (char.IsDigit(ch))
      {
        sb.Append(ch);
      }
    }
    return sb.ToString();
  }

  public static string InitialDigitsOnly(string? s)
  {
    if (String.IsNullOrWhiteSpace(s)) { return ""; }
    StringBuilder sb = new StringBuilder(s.Length);
    foreach (var ch in s)
    {
      // Copying stops at the first non-digit and the input is not trimmed, so "42A7" gives "42"
      // and " 42" gives "".
      if (char.IsDigit(ch))
      {
        sb.Append(ch);
      }
      else { break; }
    }
    return sb.Length <= 0 ? "" : sb.ToString();
  }

  // Capitalize first letter of the string. Then remove any double (or tripple) spaces
  public static string FirstCap(string? s)
  {
    StringBuilder sb = new StringBuilder(s.Length);
    foreach (var ch in s)
    {
      // CR and LF are kept while tabs and other control characters are dropped; the first
      // character is uppercased in the current culture.
      if (ch == '\r' || ch == '\n' || (!char.IsControl(ch)))
      {
        sb.Append(ch);
      }
    }
    s = RemoveExtraSpace(sb.ToString().Trim(new char[] { ' ', '\r', '\n' }));

    if (s.Length > 0)
    {
      return s.Substring(0, 1).ToUpper() + s.Substring(1);
    }
    return "";
  }

  public static string RemoveExtraSpace(string? s)
  {
    s = s.Trim();
    while (true)
    {
      var i = s.IndexOf("  ");
      if (int.IsNegative(i)) { break; }
      s = s.Remove(i, 1);
    }
    return s;
  }

  // Truncates with "..." appendded. The total of the appended text and the truncated string will be the maxLength
  public static string AbbreviateString(string? str, int maxLength)
  {
    // The three dots count toward maxLength: with 10, "Hello wonderful world" gives "Hello w...";
    // a maxLength below 3 makes Substring throw.
    if (str == null || str.Length <= maxLength - 3) { return str; }
    return str.Substring(0, maxLength - 3) + "...";
  }

  // Truncates with "..." appendded. Avoids breaking a word. The total of the appended text and the truncated string will be the maxLength
  public static string AbbreviateStringSpaceSafe(string? text, int maxCharacters)
  {
    if (String.IsNullOrEmpty(text) || text.Length <= maxCharacters - 3)
    {
      return text;
    }
    // The search runs backward from maxCharacters-3: "Hello wonderful world" with 14 searches from
    // index 11, finds the space at 5 and gives "Hello...". With a space at 0 or none, the text is
    // cut hard.
    var lastSpaceIndex = text.LastIndexOf(' ', maxCharacters - 3);
    return text.Substring(0, lastSpaceIndex > 0 ? lastSpaceIndex : maxCharacters - 3).Trim() + "...";
  }

  public static string UrlStripPrefix(string text)
  {

    if (text.EndsWith("/"))
    {
      text = text.Substring(0, text.Length - 1);
    }
    if (text.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase))
    {
      text = text.Substring("http://".Length);
    }
    if (text.StartsWith("https://", StringComparison.CurrentCultureIgnoreCase))
    {
      text = text.Substring("https://".Length);
    }
    if (text.StartsWith("www.", StringComparison.CurrentCultureIgnoreCase))
    {
      text = text.Substring("www.".Length);
    }
    return text;
  }

  public static string Phone(string? text)
  {
    if (text == null) { return ""; }
    text = text.Trim();

    StringBuilder sb = new StringBuilder();
    for (int i = 0; i < text.Length; i++)
    {
      var c = text[i];
      // The case depends on how much has been built: a leading 0 or 1 is skipped, and dashes go in
      // at lengths 3 and 7. After ten digits a space is added and the rest is kept, so
      // "5551234567x89" gives "555-123-4567 x89".
      switch (sb.Length)
      {
        case 0:
          if (c == '0' || c == '1') { continue; }
          break;
        case 3: case 7: sb.Append('-'); break;
        case 12: if (c == ' ') { continue; }
          sb.Append(' '); break;
      }
      if ((sb.Length > 12) || ('0' <= c && c <= '9'))
      {
        sb.Append(c);
      }
    }
    if (sb.Length < 1) { return text; }
    return sb.ToString().Trim();
  }

  public static string Url(string? text)
  {
    if (text == null) { return ""; }
    text = text.Trim();
    if (text == "") { return ""; }

    if (text.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase)
      || text.StartsWith("https://", StringComparison.CurrentCultureIgnoreCase)
      || (text.Length < 1))
    {
      return text;
    }
    return "http://" + text;
  }

  public static string xZipCode(string text)
  {
    StringBuilder sb = new StringBuilder();
    for (int i = 0; i < text.Length; i++)
    {
      var c = text[i];
      // The dash goes in before a sixth digit, and copying stops at ten characters, so "123456789"
      // gives "12345-6789".
      if (sb.Length == 5) { sb.Append("-"); }
      if (char.IsDigit(c)) { sb.Append(c); }
      if (sb.Length >= 10) { break; }
    }
    return sb.ToString().Trim();
  }

  public static string FullAddress(string address1 = "", string address2 = "", string city = "", string state = "", string zip = "")
  {
    StringBuilder fullAddress = new StringBuilder(1000);
    // Parts are added in this order with ", " as the prefix, except zip, which takes a single
    // space.
    ExEntityGridItem.AppendWithPrefixAuto(fullAddress, address1, ", ");
    ExEntityGridItem.AppendWithPrefixAuto(fullAddress, address2, ", ");
    ExEntityGridItem.AppendWithPrefixAuto(fullAddress, city, ", ");
    ExEntityGridItem.AppendWithPrefixAuto(fullAddress, state, ", ");
    ExEntityGridItem.AppendWithPrefixAuto(fullAddress, zip, " ");

    return fullAddress.ToString();
  }

  //
  // Background info is a string with multiple fields separated by a newline.
  // This is especially useful for questions when the answer is a series of City/State's
  // Format the output so a row has the specificed number of columns.
  //
  // source: 'city \n state \n city \n state // output separator: <br>
  // result: city state <br> city state
  //
  // source: 'city \n state \n \n city \n city \n state // output separator: <br> skipColumn: 2 (In this case blank field)
  // result: city state city <br> city state <br> city state
  //
  // While this function is general, it was originally written to handle answers with
  // Newtonsoft serializing and deserializing semicolons as newlines.
  //
  public static string FormatBackgroundInfo(string source, int columns, string outputSeparator = "<br>", int skipColumn = -1)
  {
    // Trimming trailing spaces and newlines keeps the last line from producing an empty field;
    // '\r' is not trimmed.
    source = source.TrimEnd(new char[] { ' ', '\n' });

    StringBuilder sb = new StringBuilder(1000);
    int sourceIndex = 0;
    int count = 0;
    while (sourceIndex < source.Length)
    {
      var nextIndex = source.IndexOf('\n', sourceIndex);
      if (nextIndex < 0)
      {
        nextIndex = source.Length;
      }
      string segment = source.Substring(sourceIndex, nextIndex - sourceIndex);
      sourceIndex = nextIndex + 1;

      // count is the field's column within its row: column 0 starts the row, skipColumn is
      // dropped, and other columns are appended with ", ". With 2 columns, fields A, TX, B, TX put
      // A and B in column 0.
      if (count == 0)
      {
        sb.Append(segment);
        // city
      }
      else if (count == skipColumn)
      {
        // skip it
      }
      else
      {
        sb.AppendWithPrefix(segment, ", ");
      }
      // columns must be positive, because zero throws DivideByZeroException here; each completed
      // row, the last one included, is followed by outputSeparator.
      count = (count + 1) % columns;
      if (count == 0)
      {
        sb.Append(outputSeparator);
      }
    }

    if (sb.Length < 1)
    {
      return "(None listed.)";
    }

    return sb.ToString();
  }

  public static string TwoDigitYear(string? year)
  {
    // Longer inputs keep their last two characters, so "2024" gives "24", not "20".
    if (year == null) { return "00"; }
    year = year.Trim();
    if (year.Length == 0) { return "00"; }
    if (year.Length == 1) { return "0" + year; }
    if(year.Length > 2) { return year.Substring(year.Length - 2); }
    return year;
  }

}
