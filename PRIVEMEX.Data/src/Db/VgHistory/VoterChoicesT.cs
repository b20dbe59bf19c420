/*
 * Stores all of a voter's choices for one election as a single JSON string, keyed by VoterK and
 * ElecK, unlike VoterChoiceT, which keeps one row per candidate.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VoterChoicesT")]
public partial class VoterChoicesT
{
    [Key]
    public int VoterK { get; set; }

    [Key]
    public int ElecK { get; set; }

    [Required]
    [Unicode(false)]
    public string VoterChoicesJson { get; set; } = null!;

    [Column(TypeName = "datetime")]
    public DateTime LastModifiedDate { get; set; }

    [ForeignKey("VoterK")]
    [InverseProperty("VoterChoicesTs")]
    public virtual VoterT VoterKNavigation { get; set; } = null!;
}
