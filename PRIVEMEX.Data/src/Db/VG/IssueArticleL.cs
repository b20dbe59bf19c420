/*
 * Holds one translation of an issue article for one culture. The unique index on CultureInfoK plus
 * IssueArticleK allows at most one row per article per culture. Six int keys point at translated
 * text rows, and six TranslationDataT navigations reach those texts. The parent article row holds
 * the shared images and the active flag.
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
    [Table("IssueArticleL")]
    [Index(nameof(CultureInfoK), nameof(IssueArticleK), Name = "IX_Unique_IssueArticleL", IsUnique = true)]
    public class IssueArticleL
    {
        [Key]
        public int IssueArticleTranslationK { get; set; }
        /// <summary>
        /// IssueArticleK is a required key into IssueArticleT.
        /// </summary>
        public int IssueArticleK { get; set; }
        /// <summary>
        /// CultureInfoK is a five-character key into CultureInfoN.
        /// </summary>
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        /// <summary>
        /// TranslatableTableK has no navigation in this class.
        /// </summary>
        public int TranslatableTableK { get; set; }
        /// <summary>
        /// All six text keys are non-nullable ints, so each row must refer to a text row for every
        /// field. There is no way to leave one unset.
        /// </summary>
        public int BodyK { get; set; }
        public int WhatTheBibleSaysK { get; set; }
        public int BibleVerseK { get; set; }
        public int DemocraticPartyPlatformK { get; set; }
        public int RepublicanPartyPlatformK { get; set; }
        public int TitleK { get; set; }

        [ForeignKey(nameof(CultureInfoK))]
        [InverseProperty("IssueArticleLs")]
        public virtual CultureInfoN CultureInfoKNavigation { get; set; }
        [ForeignKey(nameof(IssueArticleK))]
        [InverseProperty("IssueArticleLs")]
        public virtual IssueArticleT IssueArticleKNavigation { get; set; }
        /// <summary>
        /// These navigations have no ForeignKey attribute. Their numbering does not tell which key,
        /// such as BodyK or TitleK, each one follows.
        /// </summary>
        public virtual TranslationDataT TranslationDataT { get; set; }
        public virtual TranslationDataT TranslationDataT1 { get; set; }
        public virtual TranslationDataT TranslationDataT2 { get; set; }
        public virtual TranslationDataT TranslationDataT3 { get; set; }
        public virtual TranslationDataT TranslationDataT4 { get; set; }
        public virtual TranslationDataT TranslationDataTNavigation { get; set; }
    }
}
