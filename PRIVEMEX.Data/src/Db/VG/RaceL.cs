/*
 * Maps a RaceL row that ties a RaceT row to a CultureInfoN culture, with integer keys for its
 * translatable values. The unique index on CultureInfoK and RaceK allows one row per race and
 * culture, so repeating a pair fails on save.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("RaceL")]
    [Index(nameof(CultureInfoK), nameof(RaceK), Name = "IX_UniqueRaceL", IsUnique = true)]
    public partial class RaceL
    {
        [Key]
        public int RaceTranslationK { get; set; }
        public int RaceK { get; set; }
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int TranslatableTableK { get; set; }
        public int RaceAlertK { get; set; }

        [ForeignKey(nameof(CultureInfoK))]
        [InverseProperty("RaceLs")]
        public virtual CultureInfoN CultureInfoKNavigation { get; set; }
        [ForeignKey(nameof(RaceK))]
        [InverseProperty("RaceLs")]
        public virtual RaceT RaceKNavigation { get; set; }
        /// <summary>
        /// No attribute names a key column for this navigation, so EF Core conventions or model
        /// configuration decide which integer column links it.
        /// </summary>
        public virtual TranslationDataT TranslationDataT { get; set; }
    }
}
