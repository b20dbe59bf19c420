/*
 * Lookup row for an election publish type, with an int key, display Text, an optional long
 * Description, and a short Enum string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("ElecPublishTypeN")]
public class ElecPublishTypeN
{
    [Key]
    public int ElecPublishTypeK { get; set; }

    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    /// <summary>
    /// Has no StringLength, so its column is not size-limited like the other text columns.
    /// </summary>
    [Unicode(false)]
    public string Description { get; set; } = null!;

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; } = null!;
}
