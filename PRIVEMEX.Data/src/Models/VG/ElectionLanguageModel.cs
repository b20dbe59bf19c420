/*
 * Maps one culture's translation row for an election, holding the alert, note and presidential
 * note texts as TranslationDataModel values.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG {
    public class ElectionLanguageModel : ILanguageModel {
        [Key]
        public int ElecTranslationK { get; set; }

        public int ElecK { get; set; }

        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }

        public TranslationDataModel TranslationElecAlertData { get; set; }
        public TranslationDataModel TranslationElecNoteData { get; set; }
        public TranslationDataModel TranslationElecPresidentialNoteData { get; set; }

        /// <summary>
        /// Explicit interface member, so ILanguageModel code reads and writes the election key
        /// through ObjectIntK while callers of this class see ElecK.
        /// </summary>
        int ILanguageModel.ObjectIntK { get => ElecK; set => ElecK = value; }
        /// <summary>
        /// Defaults to the Election entry of TranslatableTable, so each new row is tagged for the
        /// election table without caller setup.
        /// </summary>
        public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.Election;
        /// <summary>
        /// Defaults set at construction for each new row: alert 1, note 2, presidential note 3.
        /// </summary>
        public int ElecAlertK { get; set; } = 1;
        public int ElecNoteK { get; set; } = 2;
        public int ElecPresidentialNoteK { get; set; } = 3;
    }
}
