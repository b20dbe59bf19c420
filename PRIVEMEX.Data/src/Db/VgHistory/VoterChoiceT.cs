/*
 * Maps one candidate choice; the key spans VoterK, ElecK, RaceK and CanK, so a voter may pick
 * several candidates per race, but each only once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VoterChoiceT")]
public partial class VoterChoiceT
{
    [Key]
    public int VoterK { get; set; }

    [Key]
    public int ElecK { get; set; }

    [Key]
    public int RaceK { get; set; }

    [Key]
    public int CanK { get; set; }

    [ForeignKey("VoterK")]
    [InverseProperty("VoterChoiceTs")]
    public virtual VoterT VoterKNavigation { get; set; } = null!;
}
