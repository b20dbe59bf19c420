/*
 * Holds the text of one grade in one culture. The unique index on CultureInfoK plus GradeK allows
 * only one row per grade per culture. The four int keys point at translated text rows, reached
 * through four TranslationDataT navigations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// This file may be replaced with future builds.  To change it, either
    /// run EF Core reverse engineering manually or run powershell script VGData\res\RebuildVGData.ps1.
    /// </summary>
    [Table("GradeCanL")]
    [Index(nameof(CultureInfoK), nameof(GradeK), Name = "IX_GradeCanL", IsUnique = true)]
    public class GradeCanL
    {
        [Key]
        public int GradeTranslationK { get; set; }
        public int GradeK { get; set; }
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        /// <summary>
        /// TranslatableTableK has no navigation in this class.
        /// </summary>
        public int TranslatableTableK { get; set; }
        /// <summary>
        /// MeaningK, JudicialMeaningK, DescriptionK and JudicialDescriptionK are required ints, so
        /// each row refers to a text row for all four.
        /// </summary>
        public int MeaningK { get; set; }
        public int JudicialMeaningK { get; set; }
        public int DescriptionK { get; set; }
        public int JudicialDescriptionK { get; set; }

        [ForeignKey(nameof(CultureInfoK))]
        [InverseProperty("GradeCanLs")]
        public virtual CultureInfoN CultureInfoKNavigation { get; set; }
        [ForeignKey(nameof(GradeK))]
        [InverseProperty("GradeCanLs")]
        public virtual GradeCanN GradeKNavigation { get; set; }
        /// <summary>
        /// These navigations have no ForeignKey attribute. Their number suffixes do not show which
        /// of the four keys each one follows.
        /// </summary>
        public virtual TranslationDataT TranslationDataT { get; set; }
        public virtual TranslationDataT TranslationDataT1 { get; set; }
        public virtual TranslationDataT TranslationDataT2 { get; set; }
        public virtual TranslationDataT TranslationDataTNavigation { get; set; }
    }
}
