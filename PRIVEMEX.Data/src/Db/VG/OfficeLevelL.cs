/*
 * EF Core entity for OfficeLevelL rows, linking an OfficeLevelN to a CultureInfoN culture and a
 * TranslationDataT record, with TextK and TranslatableTableK as plain integers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("OfficeLevelL")]
    [Index(nameof(CultureInfoK), nameof(OfficeLevelK), Name = "IX_OfficeLevelL", IsUnique = true)]
    public class OfficeLevelL
    {
        [Key]
        public int OfficeLevelTranslationK { get; set; }
        public int OfficeLevelK { get; set; }
        /// <summary>
        /// CultureInfoK is the string key of CultureInfoN, limited to five non-Unicode characters.
        /// </summary>
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int TranslatableTableK { get; set; }
        public int TextK { get; set; }

        [ForeignKey(nameof(CultureInfoK))]
        [InverseProperty(nameof(CultureInfoN.OfficeLevelLs))]
        public virtual CultureInfoN CultureInfoKNavigation { get; set; }
        [ForeignKey(nameof(OfficeLevelK))]
        [InverseProperty(nameof(OfficeLevelN.OfficeLevelLs))]
        public virtual OfficeLevelN OfficeLevelKNavigation { get; set; }
        public virtual TranslationDataT TranslationDataT { get; set; }
    }
}
