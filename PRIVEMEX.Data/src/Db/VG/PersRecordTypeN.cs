/*
 * Lookup entity for the PersRecordTypeN table: an int key, display Text, an Enum string and an
 * optional Description. PersTs holds the persons whose PersRecordTypeKNavigation refers to the
 * row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
namespace PRIVEMEX.Data.Db.VG;

[Table("PersRecordTypeN")]
public partial class PersRecordTypeN
{
    public PersRecordTypeN()
    {
        PersTs = new HashSet<PersT>();
    }

    [Key]
    public int PersRecordTypeK { get; set; }
    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string Text { get; set; } = null!;
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; } = null!;
    [Unicode(false)]
    public string? Description { get; set; }

    [InverseProperty("PersRecordTypeKNavigation")]
    public virtual ICollection<PersT> PersTs { get; set; }
}
