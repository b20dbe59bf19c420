/*
 * Holds one culture's translation of a winner status, with the text kept in a linked translation
 * row.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG
{
    public class WinnerStatusLanguageModel : ILanguageModel
    {
        [Key]
        public int WinnerStatusTranslationK { get; set; }
        public int WinnerStatusK { get; set; }

        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public TranslationDataModel TranslationTextData { get; set; }
        /// <summary>
        /// This is an explicit interface property, so ObjectIntK is visible only through
        /// ILanguageModel. It reads and writes WinnerStatusK.
        /// </summary>
        int ILanguageModel.ObjectIntK { get => WinnerStatusK; set => WinnerStatusK = value; }

        /// <summary>
        /// Gives an empty string when TranslationTextData or its value is null.
        /// </summary>
        public string Text => TranslationTextData?.Value ?? string.Empty;
        public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.WinnerStatus;
        public int TextK { get; set; } = 1;
    }
}
