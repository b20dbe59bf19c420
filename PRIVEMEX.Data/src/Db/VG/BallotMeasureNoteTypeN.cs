/*
 * Maps BallotMeasureNoteTypeN, a lookup of note types with a display Text and an Enum name, each
 * required and capped at 50 characters. Notes reference a type through an optional key, so a type
 * may have no notes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("BallotMeasureNoteTypeN")]
public class BallotMeasureNoteTypeN
{
    [Key]
    public int BallotMeasureNoteTypeK { get; set; }

    [Required]
    [Unicode(false)]
    [StringLength(50)]
    public string Text { get; set; } = null!;

    [Required]
    [Unicode(false)]
    [StringLength(50)]
    public string Enum { get; set; } = null!;

    [InverseProperty("BallotMeasureNoteTypeKNavigation")]
    public virtual ICollection<BallotMeasureNoteT> BallotMeasureNoteTs { get; set; } = new HashSet<BallotMeasureNoteT>();
}
