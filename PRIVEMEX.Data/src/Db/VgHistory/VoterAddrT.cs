/*
 * Maps one address lookup for a voter, keyed by VoterAddrK and tied to VoterT through VoterK.
 * DistrictTs and VisitAddrRTs list the districts and visits that refer back to this lookup.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VoterAddrT")]
[Index("StateK", Name = "IX_VoterAddrT_StateK")]
[Index("LookupTime", "VoterAddrK", "VoterK", "MatchedAddr", Name = "_dta_index_VoterAddrT_7_1806629479__K3D_K4_K1_K2_5")]
[Index("VoterK", Name = "ix_VoterAddrT_VoterK")]
public partial class VoterAddrT
{
    public int VoterK { get; set; }

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string MatchedAddr { get; set; } = null!;

    /// <summary>
    /// The four-column index starts with LookupTime and also carries VoterAddrK, VoterK and
    /// MatchedAddr, so time-range queries that return those columns can be answered from the index
    /// alone.
    /// </summary>
    [Column(TypeName = "smalldatetime")]
    public DateTime LookupTime { get; set; }

    [Key]
    public int VoterAddrK { get; set; }

    [StringLength(2)]
    [Unicode(false)]
    public string? StateK { get; set; }

    [ForeignKey("VoterK")]
    [InverseProperty("VoterAddrTs")]
    public virtual VoterT VoterKNavigation { get; set; } = null!;

    [InverseProperty("VoterAddrKNavigation")]
    public virtual ICollection<DistrictT> DistrictTs { get; set; } = new HashSet<DistrictT>();

    [InverseProperty("VoterAddrKNavigation")]
    public virtual ICollection<VisitAddrRT> VisitAddrRTs { get; set; } = new HashSet<VisitAddrRT>();
}
