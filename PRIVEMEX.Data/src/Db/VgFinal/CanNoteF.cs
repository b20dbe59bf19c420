/*
 * Describes an image note with its source link, capture and display fields. Each note is tied to
 * one CanF through the four-part key ElecK, RaceK, PrimaryPartyK, CanK, and may also be tied to a
 * SectionFN through SectionK. Per-culture note text lives in CanNoteL rows that point back through
 * CanNoteK.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal
{
    [Table("CanNoteF")]
    public partial class CanNoteF
    {
        /// <summary>
        /// CanNoteLs starts as an empty set, so CanNoteL children can be added to a new note
        /// without a null check. EF Core adds loaded children to this same collection.
        /// </summary>
        public CanNoteF()
        {
            CanNoteLs = new HashSet<CanNoteL>();
        }

        [Key]
        public int CanNoteK { get; set; }
        public int ElecK { get; set; }
        public int RaceK { get; set; }
        [Required]
        [StringLength(20)]
        [Unicode(false)]
        public string PrimaryPartyK { get; set; }
        public int CanK { get; set; }
        public int? SectionK { get; set; }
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
        [Required]
        public byte[] Image { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AuthDate { get; set; }
        public bool ShowDisclaimer { get; set; }
        public int SortOrder { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string ImageMimeType { get; set; }
        public int? OriginalNoteK { get; set; }

        /// <summary>
        /// These four names, in this order, must line up with the key of CanF. All four are
        /// non-nullable, so every note needs a matching CanF.
        /// </summary>
        [ForeignKey("ElecK,RaceK,PrimaryPartyK,CanK")]
        [InverseProperty("CanNoteFs")]
        public virtual CanF CanF { get; set; }
        /// <summary>
        /// SectionK is int?, so a null leaves the note with no SectionFN.
        /// </summary>
        [ForeignKey("SectionK")]
        [InverseProperty("CanNoteFs")]
        public virtual SectionFN SectionKNavigation { get; set; }
        [InverseProperty("CanNoteKNavigation")]
        public virtual ICollection<CanNoteL> CanNoteLs { get; set; }
    }
}
