/*
 * Maps BallotMeasureNoteT, a note attached to a ballot measure under an info type, with a source
 * link, a captured image and the person who authorized it. Each note belongs to one measure, one
 * info type and one authorizing person, may belong to a note type, and keeps its per-culture
 * translations in BallotMeasureNoteLs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("BallotMeasureNoteT")]
public class BallotMeasureNoteT
{
    [Key]
    public int BallotMeasureNoteK { get; set; }

    public int BallotMeasureK { get; set; }

    public int BallotMeasureInfoTypeK { get; set; }

    public bool IsFor { get; set; }

    [Required]
    [Unicode(false)]
    [StringLength(1000)]
    public string SourceUrl { get; set; } = null!;

    [Required]
    [Unicode(false)]
    [StringLength(1000)]
    public string SourceLinkText { get; set; } = null!;

    /// <summary>
    /// The SQL date type keeps only the day, so any time of day is dropped on save, and null means
    /// no date was recorded.
    /// </summary>
    [Column(TypeName = "date")]
    public DateTime? ImageDate { get; set; }

    public int ImageCapturedBy { get; set; }

    /// <summary>
    /// Required, so a note cannot be saved without image bytes, while ImageMimeType is optional and
    /// no code here ties it to those bytes.
    /// </summary>
    [Required]
    public byte[] Image { get; set; } = null!;

    [Required]
    [Unicode(false)]
    [StringLength(250)]
    public string Changed { get; set; } = null!;

    public bool ShowDisclaimer { get; set; }

    public int SortOrder { get; set; }

    [Unicode(false)]
    [StringLength(100)]
    public string? ImageMimeType { get; set; }

    public int AuthK { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime AuthDate { get; set; }

    /// <summary>
    /// Nullable, so the note type is optional, and when it is null the
    /// BallotMeasureNoteTypeKNavigation stays null too.
    /// </summary>
    public int? BallotMeasureNoteTypeK { get; set; }

    [ForeignKey("AuthK")]
    [InverseProperty("BallotMeasureNoteTs")]
    public virtual PersT AuthKNavigation { get; set; } = null!;

    [ForeignKey("BallotMeasureInfoTypeK")]
    [InverseProperty("BallotMeasureNoteTs")]
    public virtual BallotMeasureInfoTypeN BallotMeasureInfoTypeKNavigation { get; set; } = null!;

    [ForeignKey("BallotMeasureK")]
    [InverseProperty("BallotMeasureNoteTs")]
    public virtual BallotMeasureT BallotMeasureKNavigation { get; set; } = null!;

    [ForeignKey("BallotMeasureNoteTypeK")]
    [InverseProperty("BallotMeasureNoteTs")]
    public virtual BallotMeasureNoteTypeN? BallotMeasureNoteTypeKNavigation { get; set; }

    [InverseProperty("BallotMeasureNoteKNavigation")]
    public virtual ICollection<BallotMeasureNoteL> BallotMeasureNoteLs { get; set; } = new HashSet<BallotMeasureNoteL>();
}
