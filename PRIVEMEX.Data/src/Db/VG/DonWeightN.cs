using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// used if/when ranking amount of funds donated   Bronze Silver Gold
/// </summary>
[Table("DonWeightN")]
public class DonWeightN
{
    /// <summary>
    /// desc: PK
    /// </summary>
    [Key]
    public int DonWeightK { get; set; }

    /// <summary>
    /// Rank label such as Bronze; order comes from DonT usage, not from this text.
    /// </summary>
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    /// <summary>
    /// Donors point here through DonWeightK, which is required on every donor.
    /// </summary>
    [InverseProperty("DonWeightKNavigation")]
    public virtual ICollection<DonT> DonTs { get; set; } = new HashSet<DonT>();
}
