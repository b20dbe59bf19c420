using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// Lookup table for donor types. DisplayVG limits public display without deleting the type.
/// </summary>
[Table("DonTypeN")]
public class DonTypeN
{
    /// <summary>
    /// fk: DonT
    /// </summary>
    [Key]
    public byte DonTypeK { get; set; }

    /// <summary>
    /// desc: Name, old prop name: String
    /// </summary>
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    /// <summary>
    /// desc: Display on public site
    /// </summary>
    public bool DisplayVG { get; set; }

    /// <summary>
    /// Reverse side of DonT.DonTypeK; a type still in use cannot be removed.
    /// </summary>
    [InverseProperty("DonTypeKNavigation")]
    public virtual ICollection<DonT> DonTs { get; set; } = new HashSet<DonT>();
}
