/*
 * Keyless mapping of grade codes to short text. EF Core can query these rows but never tracks
 * changes to them or saves them.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("VRatingGradeN")]
[Keyless]
public class VRatingGradeN
{
    public byte VRatingGradeK { get; set; }

    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string Text { get; set; }
}
