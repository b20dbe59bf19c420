using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// Election types keyed by a two-letter code. Seq orders them; the flags describe the kind of
/// election.
/// </summary>
[Table("ElecTypeN")]
public class ElecTypeN
{
    /// <summary>
    /// desc: two letter code, fk: T_ElecT_EtypN_of_ElecTypeK
    /// </summary>
    [Key]
    [StringLength(2)]
    [Unicode(false)]
    public string ElecTypeK { get; set; } = null!;

    /// <summary>
    /// desc: Sequence of the election type.
    /// </summary>
    public byte Seq { get; set; }

    /// <summary>
    /// desc: Is this a primary election
    /// </summary>
    public bool IsPrimary { get; set; }

    /// <summary>
    /// desc: Includes candidates from 1 ballot party, eg primary election
    /// </summary>
    public bool IsWithinParty { get; set; }

    /// <summary>
    /// desc: Is this election a runoff election?
    /// </summary>
    public bool IsRunoff { get; set; }

    /// <summary>
    /// desc: Title. old prop name: Title
    /// </summary>
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    /// <summary>
    /// Every ElecT must point here, so a type in use cannot be removed.
    /// </summary>
    [InverseProperty("ElecTypeKNavigation")]
    public virtual ICollection<ElecT> ElecTs { get; set; } = new HashSet<ElecT>();
}
