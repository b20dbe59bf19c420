/*
 * A translation row that links one winner status to one culture and to a text entry. The unique
 * index on (CultureInfoK, WinnerStatusK) allows at most one translation of a status per culture.
 * The row hangs off WinnerStatusN, CultureInfoN and TranslationDataT through navigations.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("WinnerStatusL")]
    [Index(nameof(CultureInfoK), nameof(WinnerStatusK), Name = "IX_UniqueWinnerStatusL", IsUnique = true)]
    public class WinnerStatusL
    {
        [Key]
        public int WinnerStatusTranslationK { get; set; }
        /// <summary>
        /// The status key is nullable, so a row may exist without a status; the unique index then
        /// still applies to the culture and null pair.
        /// </summary>
        public int? WinnerStatusK { get; set; }
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int TranslatableTableK { get; set; }
        public int TextK { get; set; }

        [ForeignKey(nameof(CultureInfoK))]
        [InverseProperty(nameof(CultureInfoN.WinnerStatusLs))]
        public virtual CultureInfoN CultureInfoKNavigation { get; set; }
        /// <summary>
        /// This navigation carries no ForeignKey attribute in this class, unlike the other two, so
        /// TranslatableTableK and TextK are not tied to it by attributes.
        /// </summary>
        public virtual TranslationDataT TranslationDataT { get; set; }
        [ForeignKey(nameof(WinnerStatusK))]
        [InverseProperty(nameof(WinnerStatusN.WinnerStatusLs))]
        public virtual WinnerStatusN WinnerStatusKNavigation { get; set; }
    }
}
