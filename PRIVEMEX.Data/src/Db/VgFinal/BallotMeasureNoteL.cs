/*
 * Holds one culture's text for a ballot measure note, and the unique index allows one row per
 * culture per note. The three-column foreign key lists the note's key parts in
 * BallotMeasureNoteF's order: BallotMeasureNoteK, BallotMeasureK, ElecK.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("BallotMeasureNoteL")]
[Index("CultureInfoK", "BallotMeasureNoteK", "BallotMeasureK", "ElecK", Name = "IX_BallotMeasureNoteL", IsUnique = true)]
public class BallotMeasureNoteL
{
    [Key]
    public int BallotMeasureNoteLanguageK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int BallotMeasureNoteK { get; set; }

    public int BallotMeasureK { get; set; }

    public int ElecK { get; set; }

    [Required]
    [Unicode(false)]
    public string Note { get; set; }

    [ForeignKey("BallotMeasureNoteK,BallotMeasureK,ElecK")]
    [InverseProperty("BallotMeasureNoteLs")]
    public virtual BallotMeasureNoteF BallotMeasureNoteF { get; set; }
}
