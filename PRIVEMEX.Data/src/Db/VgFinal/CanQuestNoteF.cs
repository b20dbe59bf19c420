/*
 * Describes an image note attached to one CanQuestF through CanQuestK. It carries a source link,
 * image bytes, and capture and display fields, with per-culture text held in CanQuestNoteL rows.
 * Its fields match CanNoteF's, but it hangs off a CanQuestF row instead of a CanF, and adds
 * ImageUrl, NoteK and two selector strings.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("CanQuestNoteF")]
    public partial class CanQuestNoteF
    {
        /// <summary>
        /// The empty set lets CanQuestNoteL children be added to a new note before it is saved.
        /// </summary>
        public CanQuestNoteF()
        {
            CanQuestNoteLs = new HashSet<CanQuestNoteL>();
        }

        [Key]
        public int CanQuestNoteK { get; set; }
        public int CanQuestK { get; set; }
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string SourceUrl { get; set; }
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string SourceLinkText { get; set; }
        [Column(TypeName = "date")]
        public DateTime? ImageDate { get; set; }
        public int ImageCapturedBy { get; set; }
        /// <summary>
        /// The column is non-nullable, so a note needs image bytes even when ImageUrl is also set.
        /// </summary>
        [Required]
        public byte[] Image { get; set; }
        [Unicode(false)]
        public string ImageUrl { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AuthDate { get; set; }
        public bool ShowDisclaimer { get; set; }
        public int SortOrder { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string ImageMimeType { get; set; }
        public int? NoteK { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string NoteKImageSelector { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string NoteKThumbnailSelector { get; set; }

        [ForeignKey("CanQuestK")]
        [InverseProperty("CanQuestNoteFs")]
        public virtual CanQuestF CanQuestKNavigation { get; set; }
        [InverseProperty("CanQuestNoteKNavigation")]
        public virtual ICollection<CanQuestNoteL> CanQuestNoteLs { get; set; }
    }
}
