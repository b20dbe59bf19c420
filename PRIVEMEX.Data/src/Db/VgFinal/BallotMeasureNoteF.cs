/*
 * Maps a note attached to a ballot measure, with a source link, a required image payload and its
 * MIME type; the per-culture note text lives in the BallotMeasureNoteL children. Those children
 * reference its three-part key (BallotMeasureNoteK, BallotMeasureK, ElecK). BallotMeasureK and
 * ElecK also serve as the foreign key to the parent measure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("BallotMeasureNoteF")]
public class BallotMeasureNoteF
{
    [Key]
    public int BallotMeasureNoteK { get; set; }

    [Key]
    public int BallotMeasureK { get; set; }

    [Key]
    public int ElecK { get; set; }

    public int BallotMeasureInfoTypeK { get; set; }

    public int BallotMeasureInfoSeq { get; set; }

    public bool IsFor { get; set; }

    public int? BallotMeasureNoteTypeK { get; set; }

    [Unicode(false)]
    public string Note { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string SourceUrl { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string SourceLinkText { get; set; }

    /// <summary>
    /// Maps to a date-only column, so any time of day on the DateTime is not kept.
    /// </summary>
    [Column(TypeName = "date")]
    public DateTime? ImageDate { get; set; }

    public int ImageCapturedBy { get; set; }

    /// <summary>
    /// The image bytes cannot be null on save; ImageMimeType beside them is optional and limited to
    /// 100 characters.
    /// </summary>
    [Required]
    public byte[] Image { get; set; }

    public bool ShowDisclaimer { get; set; }

    public int SortOrder { get; set; }

    [StringLength(100)]
    [Unicode(false)]
    public string ImageMimeType { get; set; }

    [ForeignKey("BallotMeasureK,ElecK")]
    [InverseProperty("BallotMeasureNoteFs")]
    public virtual BallotMeasureF BallotMeasureF { get; set; }

    [InverseProperty("BallotMeasureNoteF")]
    public virtual ICollection<BallotMeasureNoteL> BallotMeasureNoteLs { get; set; } = new HashSet<BallotMeasureNoteL>();
}
