/*
 * Per-culture translation row for a ballot measure note, implementing ILanguageModel with
 * BallotMeasureNoteK as its object key and holding the note text in one TranslationDataModel.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG
{
    public class BallotMeasureNoteLanguageModel : ILanguageModel
    {
        [Key]
        public int BallotMeasureNoteLanguageK { get; set; }
        public int BallotMeasureNoteK { get; set; }
        [Required, StringLength(5), Unicode(false)]
        public string CultureInfoK { get; set; }

        public TranslationDataModel? TranslationNoteData { get; set; }

        #region ILanguageModel
        public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.BallotMeasureNote;
        /// <summary>
        /// NoteK defaults to BallotMeasureTranslationDataK, the same reserved key that the ballot
        /// measure and info type rows use for their first text.
        /// </summary>
        public int NoteK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.BallotMeasureTranslationDataK;

        int ILanguageModel.ObjectIntK
        {
            get => BallotMeasureNoteK;
            set => BallotMeasureNoteK = value;
        }

        /// <summary>
        /// Empty string when the note data is not loaded.
        /// </summary>
        public string Note => TranslationNoteData?.Value ?? string.Empty;
        #endregion
    }
}
