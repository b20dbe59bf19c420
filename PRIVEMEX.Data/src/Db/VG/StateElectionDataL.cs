/*
 * Maps a StateElectionDataL row giving one StateElectionDataT record its translatable values in
 * one culture. The unique index on StateElectionDataK and CultureInfoK allows one row per record
 * and culture.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("StateElectionDataL")]
    [Index(nameof(StateElectionDataK), nameof(CultureInfoK), Name = "IX_UniqueStateElectionDataL", IsUnique = true)]
    public partial class StateElectionDataL
    {
        [Key]
        public int StateElectionDataTranslationK { get; set; }
        public int StateElectionDataK { get; set; }
        /// <summary>
        /// Up to 5 characters, so a culture name like en-US fits exactly.
        /// </summary>
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int TranslatableTableK { get; set; }
        public int StateCoverageBlurbK { get; set; }

        [ForeignKey(nameof(StateElectionDataK))]
        [InverseProperty("StateElectionDataLs")]
        public virtual StateElectionDataT StateElectionDataKNavigation { get; set; }
        /// <summary>
        /// No ForeignKey attribute links this navigation, so EF Core conventions or model
        /// configuration decide which integer column joins it.
        /// </summary>
        public virtual TranslationDataT TranslationDataT { get; set; }
    }
}
