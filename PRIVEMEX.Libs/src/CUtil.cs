/*
 * Converts loosely typed values, such as database column values that may be DBNull, into strings,
 * numbers, booleans and dates without throwing on bad input. Each object overload maps null and
 * DBNull to the type's default and returns the value directly when it is already of the target
 * type. Anything else goes to the matching string overload through ToString. The string overloads
 * treat blank text as the default and parse with TryParse, so text that cannot be parsed also
 * becomes 0, false or DateTime.MinValue. ToHexString formats an int as space-separated pairs of
 * hex digits.
 */
using PRIVEMEX.Data.Libs;
using System;
using System.Linq;
using System.Text;
using PRIVEMEX.Libs;

namespace PRIVEMEX.Libs
{
    public static class CUtil
    {
        public static string GetString(object obj)
        {
            if ((obj == null) || (obj == DBNull.Value))
            {
                return "";
            }
            // ToString returns a string, so this call resolves to the string overload below and
            // does not recurse. A boxed 42 becomes "42".
            return GetString(obj.ToString()); // If not already a string, try to convert it to string
        }

        public static string GetString(string s)
        {
            if (!string.IsNullOrWhiteSpace(s))
            {
                return s.Trim();
            }
            return "";
        }

        public static int GetInt(object obj)
        {
            if ((obj == null) || (obj == DBNull.Value))
            {
                return 0;
            }
            else if (obj is int)
            {
                // Only an exact boxed int is returned here. A boxed long 5L goes through "5" and
                // comes back as 5.
                return (int)obj;
            }
            return GetInt(obj.ToString());  // If not already an int, try to convert it to int
        }

        public static int GetInt(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return 0;
            }
            // When parsing fails, ret keeps 0. "1.5" and "3000000000" both give 0, because the
            // default integer style rejects a decimal point and the second value overflows int.
            int.TryParse(s, out var ret);
            return ret;
        }

        public static short GetShort(object obj)
        {
            if ((obj == null) || (obj == DBNull.Value))
            {
                return 0;
            }
            else if (obj is short)
            {
                return (short)obj;
            }
            return GetShort(obj.ToString()); // If not already a short, try to convert it to short
        }

        public static short GetShort(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return 0;
            }
            // Text outside the short range, such as "40000", gives 0.
            short.TryParse(s, out var ret);
            return ret;
        }

        public static byte GetByte(object obj)
        {
            if ((obj == null) || (obj == DBNull.Value))
            {
                return 0;
            }
            else if (obj is byte)
            {
                return (byte)obj;
            }
            return GetByte(obj.ToString()); // If not already a byte, try to convert it to byte
        }

        public static byte GetByte(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return 0;
            }
            // Only 0 to 255 parses, so "-1" and "256" both give 0.
            byte.TryParse(s, out var ret);
            return ret;
        }

        public static decimal GetDecimal(object obj)
        {
            if ((obj == null) || (obj == DBNull.Value))
            {
                return decimal.Zero;
            }
            else if (obj is decimal)
            {
                return (decimal)obj;
            }
            return GetDecimal(obj.ToString());  // If not already a decimal, try to convert it to decimal
        }

        public static decimal GetDecimal(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return decimal.Zero;
            }
            // Parsing follows the current culture, so the decimal separator it expects depends on
            // where the code runs.
            decimal.TryParse(s, out var ret);
            return ret;
        }

        public static bool GetBool(object obj)
        {
            if ((obj == null) || (obj == DBNull.Value))
            {
                return false;
            }
            else if (obj is bool)
            {
                return (bool)obj;
            }
            return GetBool(obj.ToString());  // If not already a bool, try to convert it to bool
        }

        public static bool GetBool(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return false;
            }
            // Only "true", "1" and "yes" count as true, in any case and after trimming. "Y", "on"
            // and any other text give false.
            s = s.Trim().ToLower();
            if ((s == "true") || (s == "1") || (s == "yes"))
            {
                return true;
            }
            return false;
        }

        public static DateTime GetDateTime(object obj)
        {
            if ((obj == null) || (obj == DBNull.Value))
            {
                return DateTime.MinValue;
            }
            else if (obj is DateTime)
            {
                return (DateTime)obj;
            }
            return GetDateTime(obj.ToString());  // If not already a DateTime, try to convert it to DateTime
        }

        public static DateTime GetDateTime(string s)
        {
            // There is no blank check because TryParse already fails on null or empty text, which
            // then yields DateTime.MinValue.
            if (DateTime.TryParse(s, out var result))
            {
                return result;
            }
            return DateTime.MinValue;
        }
        public static string ToHexString(int value)
        {
            // Lower-case hex. A negative value gives its two's-complement form, so -1 gives
            // "ffffffff".
            string result = value.ToString("x");
            // An odd digit count gets a leading space so the pairs split evenly. 4095 gives "fff",
            // which becomes " fff", then the pairs " f" and "ff", and the trimmed result is "f
            // ff". 65535 gives "ff ff".
            if (result.Length % 2 == 1)
            {
                result = " " + result;
            }
            StringBuilder sb = new StringBuilder(20);
            for (int i = 0; i < result.Length; i += 2)
            {
                sb.Append(" ");
                sb.Append(result.Substring(i, 2));
            }
            return sb.ToString().Trim();
        }
    }
}
