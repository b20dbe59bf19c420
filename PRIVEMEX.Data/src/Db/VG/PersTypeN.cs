/*
 * Maps the PersTypeN table for EF Core, where each row owns a set of PersT rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("PersTypeN")]
public partial class PersTypeN
{
    /// <summary>
    /// A byte key allows at most 256 rows, keyed 0 through 255.
    /// </summary>
    [Key]
    public byte PersTypeK { get; set; }

    [Required]
    [StringLength(250)]
    [Unicode(false)]
    public string Text { get; set; }

    [StringLength(250)]
    [Unicode(false)]
    public string ShowPublicAs { get; set; }

    /// <summary>
    /// Holds at most one character, which IfPersIs upper-cases, so 'c' and 'C' both yield
    /// Candidate, and any letter other than C, A or P yields NotApplicable.
    /// </summary>
    [Required]
    [StringLength(1)]
    [Unicode(false)]
    public string Category { get; set; }

    [Required]
    [StringLength(250)]
    [Unicode(false)]
    public string Enum { get; set; }

    public int AccessMask { get; set; }

    [InverseProperty("PersTypeKNavigation")]
    public virtual ICollection<PersT> PersTs { get; set; } = new HashSet<PersT>();
}
