/*
 * EF Core entity for OfficeL rows, linking an OfficeT to a CultureInfoN culture and a
 * TranslationDataT record, with OfficeLevelAlertK and TranslatableTableK held as plain integers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("OfficeL")]
    [Index(nameof(CultureInfoK), nameof(OfficeK), Name = "IX_UniqueOfficeL", IsUnique = true)]
    public class OfficeL
    {
        [Key]
        public int OfficeTranslationK { get; set; }
        public int OfficeK { get; set; }
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int TranslatableTableK { get; set; }
        public int OfficeLevelAlertK { get; set; }

        [ForeignKey(nameof(CultureInfoK))]
        [InverseProperty(nameof(CultureInfoN.OfficeLs))]
        public virtual CultureInfoN CultureInfoKNavigation { get; set; }
        [ForeignKey(nameof(OfficeK))]
        [InverseProperty(nameof(OfficeT.OfficeLs))]
        public virtual OfficeT OfficeKNavigation { get; set; }
        public virtual TranslationDataT TranslationDataT { get; set; }
    }
}
