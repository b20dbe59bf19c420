/*
 * Join table linking a visit (VisitT) to an address lookup (VoterAddrT), keyed by the VisitK and
 * VoterAddrK pair, so a visit lists each address at most once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VisitAddrRT")]
[Index("LookupTime", Name = "IX_VisitAddr_LookupTime")]
[Index("VoterAddrK", Name = "ix_VisitAddrRT_VoterAddrK")]
public partial class VisitAddrRT
{
    [Key]
    public int VisitK { get; set; }

    [Key]
    public int VoterAddrK { get; set; }

    /// <summary>
    /// smalldatetime keeps only whole minutes, and the index on LookupTime serves queries over time
    /// ranges.
    /// </summary>
    [Column(TypeName = "smalldatetime")]
    public DateTime LookupTime { get; set; }

    [ForeignKey("VisitK")]
    [InverseProperty("VisitAddrRTs")]
    public virtual VisitT VisitKNavigation { get; set; } = null!;

    [ForeignKey("VoterAddrK")]
    [InverseProperty("VisitAddrRTs")]
    public virtual VoterAddrT VoterAddrKNavigation { get; set; } = null!;
}
