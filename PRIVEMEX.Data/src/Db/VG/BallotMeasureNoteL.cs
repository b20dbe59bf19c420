/*
 * Maps BallotMeasureNoteL, which holds a note's text in one culture as the NoteK key into
 * translation data, loaded through TranslationDataT. The unique index on the note and culture keys
 * gives each note at most one translation per culture.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("BallotMeasureNoteL")]
[Index("BallotMeasureNoteK", "CultureInfoK", Name = "IX_BallotMeasureNoteL", IsUnique = true)]
public class BallotMeasureNoteL
{
    [Key]
    public int BallotMeasureNoteLanguageK { get; set; }

    public int BallotMeasureNoteK { get; set; }

    /// <summary>
    /// A culture name of at most five characters, which also serves as the foreign key to
    /// CultureInfoN.
    /// </summary>
    [Required]
    [Unicode(false)]
    [StringLength(5)]
    public string CultureInfoK { get; set; } = null!;

    public int TranslatableTableK { get; set; }

    public int NoteK { get; set; }

    [ForeignKey("BallotMeasureNoteK")]
    [InverseProperty("BallotMeasureNoteLs")]
    public virtual BallotMeasureNoteT BallotMeasureNoteKNavigation { get; set; } = null!;

    [ForeignKey("CultureInfoK")]
    [InverseProperty("BallotMeasureNoteLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; } = null!;

    public virtual TranslationDataT TranslationDataT { get; set; } = null!;
}
