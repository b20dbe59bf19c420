/*
 * Holds a winner status with its code, color and enum name, and picks its display text from the
 * English or Spanish entry in Languages.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PRIVEMEX.Data.Models.VG
{
    public class WinnerStatusModel
    {
        public ICollection<WinnerStatusLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<WinnerStatusLanguageModel>();
        /// <summary>
        /// These properties match the culture key exactly, case included, and return null when no
        /// entry matches.
        /// </summary>
        public WinnerStatusLanguageModel EnglishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK == Libs.Constants.CultureInfoKs.English);
        public WinnerStatusLanguageModel SpanishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK == Libs.Constants.CultureInfoKs.Spanish);

        public string Text(string cultureInfoK)
        {
            // Here the argument is compared ignoring case, and any culture other than Spanish
            // reads English. The chosen entry and its TranslationTextData must be present, because
            // neither is null-checked.
            return cultureInfoK.ToLower() == Libs.Constants.CultureInfoKs.Spanish.ToLower()
                ? SpanishLanguage.TranslationTextData.Value
                : EnglishLanguage.TranslationTextData.Value;
        }

        [Key]
        public int WinnerStatusK { get; set; }
        [Required]
        [StringLength(1)]
        [Unicode(false)]
        public string WinnerStatusCode { get; set; }
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string Color { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }

    }
}
