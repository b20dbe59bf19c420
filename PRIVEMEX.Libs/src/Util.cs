/*
 * Groups three static helpers. PropertyUtil snapshots an object's properties as sorted Name|value
 * strings and compares two such snapshots into an HTML change summary, where old and new values
 * are split by a ¶ mark that PropFixSep later turns into a styled arrow. BallotMeasureNotesUtil
 * decides whether a signed-in person may create, edit, delete or copy a ballot measure note,
 * granting access through a permission tied to the note's info type or through broader any-note
 * and designer permissions. Security hashes strings, builds password reset links carrying an
 * encrypted person key, reverses that encryption and checks password strength; Configure must
 * supply the lookup service before a reset link is built.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Libs
{
    public static class PropertyUtil
    {
        // This function uses reflection to get the values of all the properties of the object passed to it and returns them in an array
        public static string[] PropVals<T>(T ob, string[] omitProps = null) where T : class
        {
            if (ob == null)
                return null;

            var result = new List<string>();

            // Ordering by name keeps array positions the same between two calls on the same type,
            // which PropChanges relies on when it compares entries by index.
            foreach (PropertyInfo pi in typeof(T).GetProperties().OrderBy(p => p.Name))
            {
                if (omitProps != null && omitProps.Where(op => op == pi.Name).Count() > 0)
                    continue;

                // Strings and all value types are written as their own text; a null value leaves
                // the part after the bar empty.
                if (pi.PropertyType.IsPrimitive || pi.PropertyType.IsEnum || pi.PropertyType == typeof(string) || pi.PropertyType.IsValueType)
                {
                    result.Add($"{pi.Name}|{(ob == null ? null : pi.GetValue(ob))}");
                }
                else if (pi.PropertyType.IsClass)
                {
                    // Other class-typed properties are reduced to their Text property when they
                    // have one; otherwise, or when the value is null, an empty string is recorded.
                    string s = "";
                    object obj = pi.GetValue(ob);
                    if (obj != null)
                    {
                        PropertyInfo prop = obj.GetType().GetProperty("Text");
                        if (prop != default(PropertyInfo))
                            s = prop.GetValue(obj)?.ToString() ?? "";
                    }
                    result.Add(pi.Name + "|" + s);
                }
            }

            return result.ToArray();
        }

        public static string PropChanges(string[] oldPvs, string[] newPvs)
        {

            // With no old snapshot every new pair is listed, so Age|30 and Name|Al give Age = 30,
            // Name = Al.
            if (oldPvs == null)
                return HttpUtility.HtmlEncode(string.Join(", ", newPvs)).Replace("|", " = ");

            var result = new System.Text.StringBuilder(500);
            int i = 0;

            // Both arrays must come from the same type so that index n names the same property in
            // each.
            if (oldPvs.Length != newPvs.Length)
                throw new Exception("Different array lengths sent to Lib.ChangeList");

            for (int n = 0; n < oldPvs.Length; n++)
            {
                string[] oldParts = oldPvs[n].Split('|');
                string[] newParts = newPvs[n].Split('|');
                // For old Age|30 and new Age|31 this appends a line with the label Age: followed
                // by 30¶31; only the name and the first value part are used.
                if (oldPvs[n] != newPvs[n])
                {
                    result.AppendFormat("\r\n<span class='th'>{0}:</span> {1}¶{2}"
                       , HttpUtility.HtmlEncode(oldParts[0])
                       , HttpUtility.HtmlEncode(oldParts[1]).ShowEmpty()
                       , HttpUtility.HtmlEncode(newParts[1]).ShowEmpty()
                       );
                    i++;
                }
            }

            string h = "";
            if (i < 1)
                return "";
            else if (i == 1)
                h = " 1 change.";
            else
                h = $" {i} changes.";

            // The count header goes in front once the loop ends, giving for example " 1 change."
            // followed by the change lines; no differences returns an empty string.
            result.Insert(0, h);
            return result.ToString();
        }

        public static string PropFixSep(string s)
        {
            // Run on PropChanges output to turn each ¶ between an old and a new value into a bold
            // » mark.
            return s.Replace("¶", "<span class='th' style='font-weight:bold; font-size:larger;'>&#187;</span>");
        }
    }

    public static class BallotMeasureNotesUtil
    {
        /// <summary>
        /// The person needs the create permission matching the info type, or one of the two general
        /// permissions; a type value outside the four cases falls back on the general ones alone.
        /// </summary>
        public static bool CanCreateNote(PersonModel signedInPerson, int BallotMeasureInfoTypeK)
        {
            bool CanCreateSpecificNote = false;
            switch ((BallotMeasureInfoType)BallotMeasureInfoTypeK)
            {
                case BallotMeasureInfoType.PanComments:
                    CanCreateSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_PanelComments_Create);
                    break;
                case BallotMeasureInfoType.FinancialSourceDocuments:
                    CanCreateSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_FinancialSourceDocuments_Create);
                    break;
                case BallotMeasureInfoType.FromOtherSources:
                    CanCreateSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_InfoFromOtherSources_Create);
                    break;
                case BallotMeasureInfoType.Arguments:
                    CanCreateSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_Arguments_Create);
                    break;
                default:
                    CanCreateSpecificNote = false;
                    break;

            }
            return CanCreateSpecificNote
                 || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_AnyNote_Create)
                 || signedInPerson.IsAuthorized(AuthorizationItem.PrivemexDesigner_BallotMeasure_AddEdit_All);
        }

        public static bool CanEditNote(PersonModel signedInPerson, BallotMeasureNoteModel note)
        {
            // A null note cannot be edited. Beyond the permissions used for creating, the note's
            // author may always edit it.
            if (note == null)
                return false;
            var CanEditSpecificNote = false;
            switch ((BallotMeasureInfoType)note.BallotMeasureInfoTypeK)
            {
                case BallotMeasureInfoType.PanComments:
                    CanEditSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_PanelComments_Edit);
                    break;
                case BallotMeasureInfoType.FinancialSourceDocuments:
                    CanEditSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_FinancialSourceDocuments_Edit);
                    break;
                case BallotMeasureInfoType.FromOtherSources:
                    CanEditSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_InfoFromOtherSources_Edit);
                    break;
                case BallotMeasureInfoType.Arguments:
                    CanEditSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_Arguments_Edit);
                    break;
                default:
                    CanEditSpecificNote = false;
                    break;
            }
            return (note.AuthK == signedInPerson.PersK
                || CanEditSpecificNote)
                || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_AnyNote_Edit)
                || signedInPerson.IsAuthorized(AuthorizationItem.PrivemexDesigner_BallotMeasure_AddEdit_All);
        }

        public static bool CanDeleteNote(PersonModel signedInPerson, BallotMeasureNoteModel note)
        {
            // A note whose key is 0 is refused along with a null one.
            if (note == null || note.BallotMeasureNoteK == 0)
                return false;
            var CanDeleteSpecificNote = false;
            switch ((BallotMeasureInfoType)note.BallotMeasureInfoTypeK)
            {
                case BallotMeasureInfoType.PanComments:
                    CanDeleteSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_PanelComments_Delete);
                    break;
                case BallotMeasureInfoType.FinancialSourceDocuments:
                    CanDeleteSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_FinancialSourceDocuments_Delete);
                    break;
                case BallotMeasureInfoType.FromOtherSources:
                    CanDeleteSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_InfoFromOtherSources_Delete);
                    break;
                case BallotMeasureInfoType.Arguments:
                    CanDeleteSpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_Arguments_Delete);
                    break;
                default:
                    CanDeleteSpecificNote = false;
                    break;
            }
            return note.AuthK == signedInPerson.PersK
                || CanDeleteSpecificNote
                || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_AnyNote_Delete)
                || signedInPerson.IsAuthorized(AuthorizationItem.PrivemexDesigner_BallotMeasure_AddEdit_All);
        }

        public static bool CanCopyNote(PersonModel signedInPerson, BallotMeasureNoteModel note)
        {
            bool CanCopySpecificNote = false;
            // The note is read here with no null check, so a note must be passed.
            switch ((BallotMeasureInfoType)note.BallotMeasureInfoTypeK)
            {
                case BallotMeasureInfoType.PanComments:
                    CanCopySpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_PanelComments_Copy);
                    break;
                case BallotMeasureInfoType.FinancialSourceDocuments:
                    CanCopySpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_FinancialSourceDocuments_Copy);
                    break;
                case BallotMeasureInfoType.FromOtherSources:
                    CanCopySpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_InfoFromOtherSources_Copy);
                    break;
                case BallotMeasureInfoType.Arguments:
                    CanCopySpecificNote = signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_Arguments_Copy);
                    break;
                default:
                    CanCopySpecificNote = false;
                    break;
            }
            // As with edit and delete, the author is allowed regardless of permissions.
            return note.AuthK == signedInPerson.PersK
                || CanCopySpecificNote
                || signedInPerson.IsAuthorized(AuthorizationItem.RESEARCH_BallotMeasure_AnyNote_Copy)
                || signedInPerson.IsAuthorized(AuthorizationItem.PrivemexDesigner_BallotMeasure_AddEdit_All);
        }
    }

    public static class Security
    {
        /// <summary>
        /// Set through Configure and read by GetPasswordResetURL, so Configure has to run before a
        /// reset link is built.
        /// </summary>
        private static ILookupService _lookupService { get; set; }

        public static void Configure(ILookupService lookupService)
        {
            _lookupService = lookupService;
        }

        /// <summary>
        /// This function returns a custom hashcode from the input string
        /// </summary>
        public static int Hash(string s)
        {
            // XORs the SHA-256 bytes of the ASCII text, each shifted left by 2, 3, 0, 1 bits in
            // turn, so the result stays between 0 and 2047; leading bytes 1 and 1 give 4 ^ 8 = 12.
            // Non-ASCII characters become ? before hashing.
            int result = 0;
            int rotation = 2;
            foreach (byte b in SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(s)))
            {
                result ^= b << rotation;
                // Cycles the shift through 2, 3, 0, 1 and back to 2.
                rotation = ++rotation % 4;
            }
            return result;
        }

        /// <summary>
        /// Sets a reset code and expiry on the person and returns the reset link.
        /// </summary>
        /// <param name="personToReset"></param>
        /// <param name="baseURL"></param>
        /// <param name="pageName">Register,ResetPassword,Login</param>
        /// <returns></returns>
        public static string GetPasswordResetURL(PersonModel personToReset, string baseURL, string pageName = "ResetPassword")
        {
            // GetInt32's upper bound is exclusive, so the code ranges from 1 to int.MaxValue - 1
            // and is never 0.
            personToReset.ResetCode = RandomNumberGenerator.GetInt32(1, int.MaxValue);
            // With PasswordResetGoodForHours set to 24, the link expires 25 hours after the time
            // CTNow returns.
            personToReset.ResetExpires = DateTimeUtil.CTNow().AddHours(_lookupService.Singleton.PasswordResetGoodForHours + 1);  // Add an hour just to make sure

            var s = Crypto.EncryptStringAES(personToReset.PersK.ToString(), true);
            var encPersK = GetEncryptedInt(personToReset.PersK);
            var xx = GetPersKFromResetEncrypted(encPersK);

            // baseURL is joined without a separator, so it must end with one. This method only
            // sets the code and expiry on personToReset and stores nothing itself.
            return baseURL + $"{pageName}/{personToReset.ResetCode}/{encPersK}";
        }

        public static string GetEncryptedInt(int k)
        {
            // URL-encoding lets the AES output sit in a path segment of the reset link.
            return HttpUtility.UrlEncode(Crypto.EncryptStringAES(k.ToString(), true));
        }
        public static int GetIntFromEncrypted(string encodedEncryptedK)
        {
            // Empty input and a blank decryption result both map to 0, so 0 means no usable key.
            if (string.IsNullOrEmpty(encodedEncryptedK))
                return 0;
            var decryptedString = Crypto.DecryptStringAES(HttpUtility.UrlDecode(encodedEncryptedK), true);
            if (string.IsNullOrWhiteSpace(decryptedString))
                return 0;
            return decryptedString.ToInt();
        }

        /// <summary>
        /// Takes the same steps as GetIntFromEncrypted and reverses the key that
        /// GetPasswordResetURL puts in the link.
        /// </summary>
        public static int GetPersKFromResetEncrypted(string encodedEncryptedPersK)
        {
            if (string.IsNullOrEmpty(encodedEncryptedPersK))
                return 0;
            var decryptedString = Crypto.DecryptStringAES(HttpUtility.UrlDecode(encodedEncryptedPersK), true);
            if (string.IsNullOrWhiteSpace(decryptedString))
                return 0;
            return decryptedString.ToInt();
        }

        /// <summary>
        /// Requires at least 8 characters plus a digit, a lower-case letter, an upper-case letter
        /// and one of !*@#$%^&amp;+=.
        /// </summary>
        static readonly Regex PasswordRegex = new Regex(@"^.*(?=.{8,})(?=.*\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[!*@#$%^&+=]).*$");
        /// <summary>
        /// Validates the password format and returns a boolean value
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool IsValidPassword(string password)
        {
            // Blank input and lengths outside 7 to 100 are rejected before the regex runs.
            if (string.IsNullOrWhiteSpace(password) || password.Length < 7 || password.Length > 100)
            {
                return false;
            }

            return PasswordRegex.IsMatch(password);
        }

        static readonly Regex regexNumber = new Regex("[0-9]+");
        static readonly Regex regexUpperCase = new Regex("[A-Z]+");
        static readonly Regex regexLowerCase = new Regex("[a-z]+");
        static readonly Regex regexMinAndMaxChars = new Regex(@".{7,20}");
        static readonly Regex regexSpecialCharacter = new Regex(@"[!@#$%^&*()_+=\[{\]};:<>|./?,-]");
        // Validates the password string and returns the appropriate
        //  error message, if the password doesnot meet the required strength.
        public static string ValidatePassword(string password)
        {
            // Blank input throws rather than returning a message.
            if (string.IsNullOrWhiteSpace(password))
                throw new Exception("Password should not be empty");

            // Checks run in a fixed order and only the first failing rule's message is returned,
            // so a password lacking both a digit and a capital reports the capital.
            if (!regexLowerCase.IsMatch(password))
            {
                return "Password must contain at least one lower case letter.";
            }
            else if (!regexUpperCase.IsMatch(password))
            {
                return "Password must contain at least one upper case letter.";
            }
            else if (!regexMinAndMaxChars.IsMatch(password))
            {
                return "Password must not be less than 7 or greater than 20 characters.";
            }
            else if (!regexNumber.IsMatch(password))
            {
                return "Password must contain at least one number.";
            }
            else if (!regexSpecialCharacter.IsMatch(password))
            {
                return "Password must contain at least one special character.";
            }

            // An empty string signals that every check passed.
            return string.Empty;
        }

    }
}
