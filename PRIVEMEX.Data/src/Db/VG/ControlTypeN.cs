/*
 * Maps ControlTypeN, a lookup keyed by a single-character string rather than an int, with an
 * IsList flag, an Enum name and display text. AnsTypeNTs lists the rows that use each control
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("ControlTypeN")]
public class ControlTypeN
{
    [Key]
    [Unicode(false)]
    [StringLength(1)]
    public string ControlTypeK { get; set; } = null!;

    public bool IsList { get; set; }

    [Required]
    [Unicode(false)]
    [StringLength(50)]
    public string Enum { get; set; } = null!;

    [Required]
    [Unicode(false)]
    [StringLength(500)]
    public string Text { get; set; } = null!;

    [InverseProperty("ControlTypeKNavigation")]
    public virtual ICollection<AnsTypeNT> AnsTypeNTs { get; set; } = new HashSet<AnsTypeNT>();
}
