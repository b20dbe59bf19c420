/*
 * Prepares user search text for full-text CONTAINS-style search conditions. SqlContainsNormalize
 * reduces text to lower-case words separated by single spaces. SqlFullTextPrep turns each word
 * into a quoted prefix term, joins the terms with "and", and can pair a state abbreviation or a
 * full state name with its counterpart from the lookup service that Configure sets.
 */
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Services;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PRIVEMEX.Libs
{
    public static class DatabaseUtil
    {
        private static ILookupService _lookupService { get; set; }

        public static void Configure(ILookupService lookupService)
        {
            _lookupService = lookupService;
        }

        public static string SqlContainsNormalize(string q)
        {
            if (q == null)
            {
                return "";
            }
            // Each run of characters other than letters, digits, underscores and apostrophes
            // becomes one space. "Hello, O'Brien!" becomes "hello o'brien".
            q = Regex.Replace(q, @"[^'\w]+", " ").Trim().ToLower();
            StringBuilder ret = new StringBuilder("");

            foreach (var word in q.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                ret.Append(word);
                ret.Append(' ');
            }
            return ret.ToString().Trim();
        }

        public static string SqlFullTextPrep(string searchWords, bool checkForStateAbbrev = false, bool checkForFullStateName = false)
        {
            StringBuilder ret = new StringBuilder(1000);
            string concat = "";
            foreach (var searchWord in searchWords.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                var word = searchWord;

                // Remove all occurences of more than one single-quote in a row
                word = Regex.Replace(word, @"'+", "'");
                word = word.Replace("'", "''");

                string stateName = null;
                // A two-character word that is a known abbreviation gets the full state name as
                // its alternative.
                if (checkForStateAbbrev && (word.Length == 2) && (_lookupService.DictUSStates.ContainsKey(word.ToUpper())))
                {
                    stateName = _lookupService.DictUSStates[word.ToUpper()].Text;
                }
                else if (checkForFullStateName && (word.Length > 2))
                {
                    // The input is split on spaces, so only single-word names can match here. The
                    // value found is the entry's StateK, stored in stateName.
                    stateName = _lookupService.USStates.Where(x => x.Text.ToUpper() == word.ToUpper()).FirstOrDefault()?.StateK;
                }
                if (stateName == null)
                {
                    // For "red sox" the result is ` "red*" and "sox*" `. The first word gets no
                    // "and" because concat is still empty.
                    ret.AppendFormat(concat + " \"" + word + "*\" ");
                }
                else
                {
                    // A state word becomes an exact-match pair with no prefix wildcard, for
                    // example ("tx" or "Texas"), keeping the word's original case.
                    ret.AppendFormat(concat + $" (\"{word}\" or \"{stateName}\")");
                }
                concat = "and";
            }
            return ret.ToString();
        }
    }
}
