/*
 * Defines a ballot measure info type and its per-culture translation rows. Each language row
 * implements ILanguageModel, exposes its parent key as ObjectIntK, and points at one
 * TranslationDataModel whose Value holds the text. The parent selects the en-US or es-US row by a
 * case-insensitive culture match. When no matching row is loaded, it falls back to a model from
 * TranslationFactory.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG
{
    public class BallotMeasureInfoTypeLanguageModel : ILanguageModel
    {
        [Key]
        public int BallotMeasureInfoTypeTranslationK { get; set; }

        public int BallotMeasureInfoTypeK { get; set; }
        [Required, StringLength(5), Unicode(false)]
        public string CultureInfoK { get; set; }

        public TranslationDataModel? TranslationTextData { get; set; }

        #region ILanguageModel
        /// <summary>
        /// These defaults tag each new row with the translatable-table value and the reserved text
        /// key from DbEnums without the caller setting them.
        /// </summary>
        public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.BallotMeasureInfoType;
        public int TextK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.BallotMeasureTranslationDataK;

        /// <summary>
        /// Because this is an explicit interface implementation, ObjectIntK is reachable only
        /// through an ILanguageModel reference. It reads and writes BallotMeasureInfoTypeK.
        /// </summary>
        int ILanguageModel.ObjectIntK
        {
            get => BallotMeasureInfoTypeK;
            set => BallotMeasureInfoTypeK = value;
        }

        /// <summary>
        /// Gives an empty string when no translation data is loaded.
        /// </summary>
        public string Text => TranslationTextData?.Value ?? string.Empty;

        #endregion
    }

    public class BallotMeasureInfoTypeModel
    {
        [Key]
        public int BallotMeasureInfoTypeK { get; set; }
        [Required, StringLength(50), Unicode(false)]
        public string Enum { get; set; }
        public int Seq { get; set; }
        /// <summary>
        /// Seeded by TranslationFactory.NewLanguages before any rows are loaded.
        /// </summary>
        public ICollection<BallotMeasureInfoTypeLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<BallotMeasureInfoTypeLanguageModel>();

        /// <summary>
        /// Convenience property for accessing the computed English language translation object.
        /// </summary>
        public BallotMeasureInfoTypeLanguageModel EnglishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureInfoTypeLanguageModel>("en-US");

        /// <summary>
        /// Convenience property for accessing the computed Spanish language translation object.
        /// </summary>
        public BallotMeasureInfoTypeLanguageModel SpanishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureInfoTypeLanguageModel>("es-US");

        /// <summary>
        /// Any culture other than es-US, in any letter case, returns English. Unlike the row's Text
        /// property, this dereferences TranslationTextData directly, so the chosen row must have it
        /// loaded, and cultureInfoK must be non-null.
        /// </summary>
        public string Text(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage.TranslationTextData.Value;
            }

            return EnglishLanguage.TranslationTextData.Value;
        }       
    }
}
