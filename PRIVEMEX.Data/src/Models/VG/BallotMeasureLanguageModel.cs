/*
 * Per-culture translation row for a ballot measure, implementing ILanguageModel with
 * BallotMeasureK as its object key. It carries seven translated texts, each in its own
 * TranslationDataModel: the alert, the ballot language, the what-it-means text with its accept and
 * reject variants, and the terms for accept and reject. BallotMeasureModel reads these through its
 * EnglishLanguage and SpanishLanguage selectors.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG
{
    public class BallotMeasureLanguageModel : ILanguageModel
    {
        [Key]
        public int BallotMeasureLanguageK { get; set; }
        public int BallotMeasureK { get; set; }
        [Required, StringLength(5), Unicode(false)]
        public string CultureInfoK { get; set; }

        #region ILanguageModel
        /// <summary>
        /// Each nullable key defaults to a reserved translation key from DbEnums, and its name
        /// matches one TranslationXxxData property below. AlertK takes
        /// BallotMeasureTranslationDataK, the same reserved key that the info type and note rows
        /// use as their default.
        /// </summary>
        public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.BallotMeasure;
        public int? AlertK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.BallotMeasureTranslationDataK;
        public int? BallotLanguageK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.BallotMeasureBallotLanguageTranslationDataK;
        public int? WhatItMeansK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.BallotMeasureWhatItMeansTranslationDataK;
        public int? WhatItMeansAcceptK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.BallotMeasureWhatItMeansAcceptTranslationDataK;
        public int? WhatItMeansRejectK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.BallotMeasureWhatItMeansRejectTranslationDataK;
        public int? TermForAcceptK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.BallotMeasureTermForAcceptTranslationDataK;
        public int? TermForRejectK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.BallotMeasureTermForRejectTranslationDataK;

        int ILanguageModel.ObjectIntK
        {
            get => BallotMeasureK;
            set => BallotMeasureK = value;
        }
        #endregion

        #region translation properties
        /// <summary>
        /// Each text holder starts as a new, empty TranslationDataModel, so a freshly built row has
        /// non-null data objects before anything is loaded.
        /// </summary>
        public virtual TranslationDataModel? TranslationAlertData { get; set; } = new TranslationDataModel();
        public virtual TranslationDataModel? TranslationTermForAcceptData { get; set; } = new TranslationDataModel();
        public virtual TranslationDataModel? TranslationTermForRejectData { get; set; } = new TranslationDataModel();
        public virtual TranslationDataModel? TranslationWhatItMeansData { get; set; } = new TranslationDataModel();
        public virtual TranslationDataModel? TranslationWhatItMeansAcceptData { get; set; } = new TranslationDataModel();
        public virtual TranslationDataModel? TranslationWhatItMeansRejectData { get; set; } = new TranslationDataModel();
        public virtual TranslationDataModel? TranslationBallotLanguageData { get; set; } = new TranslationDataModel();
        #endregion
    }
}
