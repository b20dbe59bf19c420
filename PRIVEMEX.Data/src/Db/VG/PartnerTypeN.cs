/*
 * Lookup entity for the PartnerTypeN table: a byte key with display Text and an Enum string, plus
 * the PartnerTs collection that PartnerT.PartnerTypeKNavigation pairs with, started empty in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
namespace PRIVEMEX.Data.Db.VG;

[Table("PartnerTypeN")]
public partial class PartnerTypeN
{
    public PartnerTypeN()
    {
        PartnerTs = new HashSet<PartnerT>();
    }

    [Key]
    public byte PartnerTypeK { get; set; }
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string Text { get; set; } = null!;
    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string Enum { get; set; } = null!;

    [InverseProperty("PartnerTypeKNavigation")]
    public virtual ICollection<PartnerT> PartnerTs { get; set; }
}
