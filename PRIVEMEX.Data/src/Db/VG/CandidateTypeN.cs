/*
 * Maps CandidateTypeN, a lookup of candidate types with a required Text and Enum of up to 50
 * characters each and an optional Description. PersTs lists the person rows that reference each
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("CandidateTypeN")]
public class CandidateTypeN
{
    [Key]
    public int CandidateTypeK { get; set; }

    [Required]
    [Unicode(false)]
    [StringLength(50)]
    public string Text { get; set; } = null!;

    [Required]
    [Unicode(false)]
    [StringLength(50)]
    public string Enum { get; set; } = null!;

    [Unicode(false)]
    public string? Description { get; set; }

    [InverseProperty("CandidateTypeKNavigation")]
    public virtual ICollection<PersT> PersTs { get; set; } = new HashSet<PersT>();
}
