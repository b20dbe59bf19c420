/*
 * Holds one culture's note text for a CanNoteF, linked back through CanNoteK.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("CanNoteL")]
    [Index(nameof(CultureInfoK), nameof(CanNoteK), Name = "IX_CanNoteL", IsUnique = true)]
    [Index(nameof(CanNoteK), Name = "IX_CanNoteL_CanNoteK")]
    public partial class CanNoteL
    {
        [Key]
        public int CanNoteLanguageK { get; set; }
        /// <summary>
        /// The IX_CanNoteL index makes this unique together with CanNoteK, so saving a second row
        /// with the same culture for the same note fails in the database. The value is at most 5
        /// non-Unicode characters.
        /// </summary>
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int CanNoteK { get; set; }
        [Required]
        [Unicode(false)]
        public string Note { get; set; }

        [ForeignKey("CanNoteK")]
        [InverseProperty("CanNoteLs")]
        public virtual CanNoteF CanNoteKNavigation { get; set; }
    }
}
