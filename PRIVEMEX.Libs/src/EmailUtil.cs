using System.Globalization;
using System.Text.RegularExpressions;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db._Customization.Contexts;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Libs
{
    public static class EmailUtil
    {
        /// <summary>
        /// IgnoreCase is required because the TLD classes are lowercase-only; the TLD takes 2 to 6
        /// letters plus an optional two-letter suffix, as in "co.uk".
        /// </summary>
        private static readonly Regex EmailRegex = new Regex(
            @"^([\w-]+(?:\.[\w-]+)*)@((?:[\w-]+\.)*\w[\w-]{0,66})\.([a-z]{2,6}(?:\.[a-z]{2})?)$",
            RegexOptions.IgnoreCase);

        public static bool IsValidEmail(string email)
        {
            // Trim before the length cap, so surrounding spaces don't count toward the 100
            // characters.
            email = email?.Trim();

            if (string.IsNullOrWhiteSpace(email) || email.Length > 100)
                return false;

            // Normalize the domain
            email = Regex.Replace(email, @"(@)(.+)$", DomainMapper);
            if (email == "")
                return false;

            // Return true if email matches the regex
            return EmailRegex.IsMatch(email);
        }

        // Examines the domain part of the email and normalizes it.
        private static string DomainMapper(Match match)
        {
            // Use IdnMapping class to convert Unicode domain names.
            IdnMapping idn = new IdnMapping();

            // Pull out and process domain name (throws ArgumentException on invalid)
            string domainName = match.Groups[2].Value;
            // Converts Unicode labels to their "xn--" ASCII form so the ASCII-only domain pattern
            // can match.
            try { domainName = idn.GetAscii(domainName); }
            catch (ArgumentException) { return ""; }

            // Group 1 is the "@". On failure it is dropped too, so the result has no "@" and fails
            // the pattern.
            return match.Groups[1].Value + domainName;
        }
    }
}
