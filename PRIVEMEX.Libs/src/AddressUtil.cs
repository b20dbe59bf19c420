/*
 * Static helpers that test, convert and tidy US address strings. Every state method reads the
 * ILookupService stored by Configure, which must run first. Its DictUSStates dictionary is keyed
 * by the upper-cased abbreviation and gives a model whose Text is the full name. Its USStates list
 * is searched by that Text. StateAbbrevFromName and CleanupCiceroAddress build on these lookups,
 * and CleanupCiceroAddress ends by passing its result through RemoveUSA.
 */
using System;
using System.Linq;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Services;

namespace PRIVEMEX.Libs
{
    public static class AddressUtil
    {
        /// <summary>
        /// This is shared by every caller. It stays null until Configure runs, so any state lookup
        /// made before then throws a NullReferenceException.
        /// </summary>
        private static ILookupService _lookupService { get; set; }

        public static void Configure(ILookupService lookupService)
        {
            _lookupService = lookupService;
        }

        public static bool IsZipOnly(string addr)
        {
            // Hyphens are dropped anywhere in the text, so a ZIP+4 such as "12345-6789" becomes
            // nine characters and passes. Input of any other length fails before the IsDigits
            // check.
            addr = addr.Replace("-", "");
            if ((addr.Length == 5) || (addr.Length == 9))
            {
                if (addr.IsDigits())
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsAddressCityState(string addr)
        {
            // Null and very short input are rejected before Split is called.
            if ((addr == null) || (addr.Length < 6)) return false;
            // The text needs at least three comma-separated parts, each at least two characters
            // long, spaces included. For "1 Main St, Austin, TX" the parts are "1 Main St", "
            // Austin" and " TX", so it passes. Any parts after the third are not checked.
            var arr = addr.Split(",");
            if (arr.Length < 3) return false;
            if ((arr[0].Length < 2) || (arr[1].Length < 2) || (arr[2].Length < 2)) return false;
            return true;
        }

        public static USStateModel StateNTFromAbbrev(string stateK)
        {
            if (string.IsNullOrWhiteSpace(stateK))
            {
                return null;
            }
            // The value "--" is rejected in the same way as a blank one.
            if (stateK == "--")
            {
                return null;
            }

            // Trimming and upper-casing let " tx" find the same entry as "TX".
            stateK = stateK.Trim().ToUpper();
            if (!_lookupService.DictUSStates.ContainsKey(stateK))
            {
                return null;
            }
            return _lookupService.DictUSStates[stateK];
        }

        public static USStateModel StateNTFromName(string stateName)
        {
            if (string.IsNullOrWhiteSpace(stateName))
            {
                return null;
            }
            stateName = stateName.Trim();

            // The full name is matched without regard to case, using the current culture. The
            // result is null when no entry matches.
            return _lookupService.USStates.Where(x => String.Equals(x.Text, stateName, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
        }

        public static string StateNameFromAbbrev(string stateK)
        {
            if (string.IsNullOrWhiteSpace(stateK))
            {
                return "";
            }
            stateK = stateK.Trim().ToUpper();
            if (_lookupService.DictUSStates.ContainsKey(stateK))
            {
                // An entry with a null Text gives "" rather than null.
                return _lookupService.DictUSStates[stateK].Text ?? "";
            }
            return "";
        }

        public static string StateAbbrevFromName(string stateName)
        {
            if (string.IsNullOrWhiteSpace(stateName))
            {
                return "";
            }

            stateName = stateName.Trim();
            if ((stateName.Length < 2) || (stateName == "--"))
            {
                return "";
            }
            // A two-character input is treated as an abbreviation. It is returned upper-cased only
            // if the lookup has it, otherwise "".
            if (stateName.Length == 2)
            {
                stateName = stateName.ToUpper();
                var retState = StateNTFromAbbrev(stateName);
                if (retState != null) {
                    return stateName; 
                }
                return "";
            }
            // Hyphens become spaces, so "North-Dakota" is compared as "North Dakota" against the
            // names in the list.
            var nameWithSpaces = stateName.Replace("-", " ");
            var state = _lookupService.USStates.Where(x => String.Equals(x.Text, nameWithSpaces, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
            return (state?.StateK ?? "");
        }

        public static string RemoveUSA(string fullAddress)
        {
            fullAddress = fullAddress.Trim();
            // Three suffixes are checked in order, and each is removed at most once. For example,
            // "Austin, TX 78701, USA" becomes "Austin, TX 78701".
            if (fullAddress.Right(5) == ", USA")
            {
                fullAddress = fullAddress.Substring(0, fullAddress.Length - 5);
            }
            if (fullAddress.Right(4) == ",USA")
            {
                fullAddress = fullAddress.Substring(0, fullAddress.Length - 4);
            }
            if (fullAddress.Length >= 15 && fullAddress.Right(15) == ", United States")
            {
                fullAddress = fullAddress.Substring(0, fullAddress.Length - 15);
            }
            return fullAddress;
        }

        public static string CleanupCiceroAddress(string fullAddress, string stateK)
        {
            if (string.IsNullOrEmpty(fullAddress))
            {
                return "";
            }

            if (!string.IsNullOrEmpty(stateK))
            {
                string stateName = AddressUtil.StateNameFromAbbrev(stateK);
                if (!string.IsNullOrEmpty(stateName))
                {
                    // The comma after the state is dropped. If the lookup maps TX to Texas,
                    // "Austin, Texas, 78701" becomes "Austin, TX 78701". The next line does the
                    // same when the abbreviation itself is followed by a comma.
                    fullAddress = fullAddress.Replace(", " + stateName + ",", ", " + stateK);
                    fullAddress = fullAddress.Replace(", " + stateK + ",", ", " + stateK);
                }
            }
            // This runs whatever stateK is, so a District of Columbia address is shortened even
            // when no state was passed.
            if (fullAddress.Contains(", District of Columbia,"))
            {
                fullAddress = fullAddress.Replace(", District of Columbia,", ", DC");
            }
            return AddressUtil.RemoveUSA(fullAddress);
        }



    }
}
