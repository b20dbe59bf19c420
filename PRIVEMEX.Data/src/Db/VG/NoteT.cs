/*
 * EF Core entity for NoteT rows, keyed by NoteK and tied to two PersT rows through CanK and AuthK,
 * to a QuesT through QuesK and optionally to a RaceT through RaceK. It holds a required image byte
 * array with an optional MIME type and date, source link fields, display flags and a BeginDate to
 * EndDate span. It owns its NoteL rows through NoteLs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("NoteT")]
    public class NoteT
    {
        /// <summary>
        /// Starting NoteLs as an empty set lets callers add NoteL rows to a new NoteT without a
        /// null check.
        /// </summary>
        public NoteT()
        {
            NoteLs = new HashSet<NoteL>();
        }

        public int CanK { get; set; }
        public int QuesK { get; set; }
        public int AuthK { get; set; }
        [Key]
        public int NoteK { get; set; }
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string SourceUrl { get; set; }
        [Required]
        [StringLength(1000)]
        [Unicode(false)]
        public string SourceLinkText { get; set; }
        /// <summary>
        /// The date column type keeps only the calendar day, so any time part of ImageDate is not
        /// stored.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime? ImageDate { get; set; }
        public int ImageCapturedBy { get; set; }
        [Required]
        public byte[] Image { get; set; }
        [Required]
        [StringLength(250)]
        [Unicode(false)]
        public string Changed { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime AuthDate { get; set; }
        public bool ShowDisclaimer { get; set; }
        public int SortOrder { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string ImageMimeType { get; set; }
        public bool NewFlag { get; set; }
        public bool ReadFlag { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int? RaceK { get; set; }

        /// <summary>
        /// AuthK and CanK both point at PersT, so the InverseProperty names decide which PersT
        /// collection each relationship fills.
        /// </summary>
        [ForeignKey(nameof(AuthK))]
        [InverseProperty("NoteTAuthKNavigations")]
        public virtual PersT AuthKNavigation { get; set; }
        [ForeignKey(nameof(CanK))]
        [InverseProperty("NoteTCanKNavigations")]
        public virtual PersT CanKNavigation { get; set; }
        [ForeignKey(nameof(QuesK))]
        [InverseProperty("NoteTs")]
        public virtual QuesT QuesKNavigation { get; set; }
        [InverseProperty(nameof(NoteL.NoteKNavigation))]
        public virtual ICollection<NoteL> NoteLs { get; set; }
        /// <summary>
        /// RaceK is nullable, so Race is null whenever RaceK is null.
        /// </summary>
        [ForeignKey(nameof(RaceK))]
        public virtual RaceT Race { get; set; }
    }
}
