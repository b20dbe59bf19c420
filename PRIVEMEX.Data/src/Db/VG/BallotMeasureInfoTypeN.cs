/*
 * Maps BallotMeasureInfoTypeN, the lookup of info types that ballot measure notes are classed
 * under, each with a required Enum name of up to 50 characters and a Seq number. Its two
 * collections gather the per-culture translations and the notes that use the type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("BallotMeasureInfoTypeN")]
public class BallotMeasureInfoTypeN
{
    [Key]
    public int BallotMeasureInfoTypeK { get; set; }

    [Required]
    [Unicode(false)]
    [StringLength(50)]
    public string Enum { get; set; } = null!;

    public int Seq { get; set; }

    [InverseProperty("BallotMeasureInfoTypeKNavigation")]
    public virtual ICollection<BallotMeasureInfoTypeL> BallotMeasureInfoTypeLs { get; set; } = new HashSet<BallotMeasureInfoTypeL>();

    [InverseProperty("BallotMeasureInfoTypeKNavigation")]
    public virtual ICollection<BallotMeasureNoteT> BallotMeasureNoteTs { get; set; } = new HashSet<BallotMeasureNoteT>();
}
