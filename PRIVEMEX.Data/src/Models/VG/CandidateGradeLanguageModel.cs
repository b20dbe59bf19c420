/*
 * Per-culture translation row for a candidate grade, implementing ILanguageModel with GradeK as
 * its object key. It carries four texts, a meaning and a description plus a judicial variant of
 * each. Each text sits in its own TranslationDataModel and is exposed as a string property that is
 * empty when that data is not loaded.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using PRIVEMEX.Data.Models.Interfaces;

namespace PRIVEMEX.Data.Models.VG
{
    public class CandidateGradeLanguageModel : ILanguageModel
    {
        [Key]
        public int GradeTranslationK { get; set; }
        public int GradeK { get; set; }
        [Required, StringLength(5), Unicode(false)]
        public string CultureInfoK { get; set; }

        /// <summary>
        /// Unlike the ballot measure language rows, these navigations start null, which is why the
        /// string getters below use ?. and fall back to an empty string.
        /// </summary>
        public TranslationDataModel TranslationDescriptionData { get; set; }
        public TranslationDataModel TranslationJudicialDescriptionData { get; set; }
        public TranslationDataModel TranslationJudicialMeaningData { get; set; }
        public TranslationDataModel TranslationMeaningData { get; set; }

        #region ILanguageModel
        public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.CandidateGrades;
        /// <summary>
        /// Each reserved key default from DbEnums matches one of the four text properties by name.
        /// </summary>
        public int MeaningK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.CandidateGradeMeaningDataK;
        public int JudicialMeaningK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.CandidateGradeJudicialMeaningDataK;
        public int DescriptionK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.CandidateGradeDescriptionDataK;
        public int JudicialDescriptionK { get; set; } = (int)Data.Libs.DbEnums.ReservedTranslationK.CandidateGradeJudicialDescriptionDataK;

        /// <summary>
        /// Reachable only through an ILanguageModel reference, and it reads and writes GradeK.
        /// </summary>
        int ILanguageModel.ObjectIntK
        {
            get => GradeK;
            set => GradeK = value;
        }

        public string Meaning => TranslationMeaningData?.Value ?? string.Empty;
        public string Description => TranslationDescriptionData?.Value ?? string.Empty;
        public string JudicialMeaning => TranslationJudicialMeaningData?.Value ?? string.Empty;
        public string JudicialDescription => TranslationJudicialDescriptionData?.Value ?? string.Empty;
        #endregion
    }
}
