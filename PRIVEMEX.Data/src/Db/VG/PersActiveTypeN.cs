/*
 * Lookup entity for the PersActiveTypeN table with an int key, display Text, an Enum string and an
 * optional Description. PersTs gathers the persons whose PersActiveTypeKNavigation points at the
 * row and starts empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
namespace PRIVEMEX.Data.Db.VG;

[Table("PersActiveTypeN")]
public partial class PersActiveTypeN
{
    public PersActiveTypeN()
    {
        PersTs = new HashSet<PersT>();
    }

    [Key]
    public int PersActiveTypeK { get; set; }
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Text { get; set; } = null!;
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; } = null!;
    [Unicode(false)]
    public string? Description { get; set; }

    [InverseProperty("PersActiveTypeKNavigation")]
    public virtual ICollection<PersT> PersTs { get; set; }
}
