/*
 * Holds one culture's note and optional caption for a CanQuestNoteF, linked through CanQuestNoteK.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("CanQuestNoteL")]
    [Index(nameof(CultureInfoK), nameof(CanQuestNoteK), Name = "IX_CanQuestNoteL", IsUnique = true)]
    [Index(nameof(CanQuestNoteK), Name = "IX_CanQuestNoteL_CanQuestNoteK")]
    public partial class CanQuestNoteL
    {
        [Key]
        public int CanQuestNoteLanguageK { get; set; }
        /// <summary>
        /// IX_CanQuestNoteL makes this unique together with CanQuestNoteK. For example, note 7 may
        /// have one "en-US" row, and a second "en-US" row fails on save.
        /// </summary>
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int CanQuestNoteK { get; set; }
        [Required]
        [Unicode(false)]
        public string Note { get; set; }
        /// <summary>
        /// Unlike Note, NoteCaption may be null.
        /// </summary>
        [Unicode(false)]
        public string NoteCaption { get; set; }

        [ForeignKey("CanQuestNoteK")]
        [InverseProperty("CanQuestNoteLs")]
        public virtual CanQuestNoteF CanQuestNoteKNavigation { get; set; }
    }
}
