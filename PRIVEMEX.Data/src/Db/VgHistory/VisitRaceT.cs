/*
 * Maps one race viewed during a visit, tied to VisitT by VisitK; ElecK and RaceK are plain ints
 * with no navigations.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VisitRaceT")]
[Index("VisitK", Name = "IX_VisitRaceT_VisitK")]
[Index("VisitK", "ElecK", Name = "IX_VisitRaceT_VisitKElecK")]
public partial class VisitRaceT
{
    [Key]
    public int VisitRaceK { get; set; }

    public int VisitK { get; set; }

    /// <summary>
    /// ElecK is the second column of the VisitK, ElecK index, so lookups by both visit and election
    /// can seek on the pair.
    /// </summary>
    public int ElecK { get; set; }

    public int RaceK { get; set; }

    public bool IsLegacyImport { get; set; }

    [ForeignKey("VisitK")]
    [InverseProperty("VisitRaceTs")]
    public virtual VisitT VisitKNavigation { get; set; } = null!;
}
