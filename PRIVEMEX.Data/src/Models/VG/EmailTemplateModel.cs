/*
 * Maps an email template with subject, body, category, event, recipient condition and send-to
 * choice, plus helpers that find the substitution codes its subject and body use. Codes are
 * written in double square brackets.
 */
using PRIVEMEX.Data.Libs.Extensions;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;

namespace PRIVEMEX.Data.Models.VG {



    public class EmailTemplateModel {
        [Key]
        public int EmailTemplateK { get; set; }

        [Required]
        [StringLength(200)]
        public string Text { get; set; }

        [Required]
        [StringLength(200)]
        public string Subj { get; set; }

        [Required]
        [StringLength(8000)]
        public string Body { get; set; }

        [Required]
        [StringLength(1)]
        public string EmailCatK { get; set; }

        public int EventK { get; set; }

        [StringLength(1)]
        public string IfPersIsK { get; set; }

        [StringLength(1)]
        public string SendToK { get; set; }

        public virtual EmailCategoryModel EmailCategory { get; set; }

        public virtual EventModel Event { get; set; }

        public virtual EmailIfPersonIsModel IfPersIs { get; set; }

        public virtual EmailSendToModel SendTo { get; set; }

        public List<string> ListSubsCodesUsed() {
            // Joins subject and body with a space so that a code cannot form across the seam. Each
            // match of [[word characters or hyphens]] is lowered and kept once, in sorted order.
            // Example: "Hi [[First-Name]], [[first-name]]" gives one entry, "[[first-name]]"; the
            // captured group includes the brackets.
            var list = Regex.Matches(this.Subj + ' ' + this.Body, @"(\[\[(\w|\d|-)+\]\])").Cast<Match>().OrderBy<Match, string>((m) => m.Value.ToLower()).Select(x => x.Groups[1].Value.ToLower()).Distinct().ToList();

            return list;
        }

        /// <summary>
        /// Checks each known code against subject and body without regard to case and collects the
        /// first character of the TypeK of every code found. The characters are returned sorted as
        /// one string, e.g. codes of types "P" and "E" give "EP"; no match gives an empty string.
        /// </summary>
        public string GetSubsTypeKsUsed(EmailSubstitutionCodeModel[] allEmailSubstitutionCodes) {
            List<char> usedTypeKs = new List<char>();
            var allCodes = allEmailSubstitutionCodes.OrderBy(x => x.CodeK).ToList<PRIVEMEX.Data.Models.VG.EmailSubstitutionCodeModel>();
            for (int i = 0; i < allCodes.Count(); ++i) {
                if (Subj.ToLower().Contains(allCodes[i].CodeK.ToLower()) || Body.ToLower().Contains(allCodes[i].CodeK.ToLower())) {
                    char c = allCodes[i].TypeK.ToUpper()[0];
                    if (!usedTypeKs.Contains(c)) {
                        usedTypeKs.Add(allCodes[i].TypeK[0]);
                    }
                }
            }

            return new string(usedTypeKs.OrderBy(t => t).ToArray<char>());
        }

        /// <summary>
        /// Unlike GetSubsTypeKsUsed, this test is case-sensitive, so "[[Name]]" does not match
        /// "[[name]]".
        /// </summary>
        public bool HasCodeK(string codeK) {
            return this.Subj.Contains(codeK) || this.Body.Contains(codeK);
        }
    }
}
