/*
 * Records a voter's opt-in status with one partner: the key pairs VoterK with PartnerK, and
 * VoterStatusK points to the VoterStatusN row whose Text describes the status.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VoterOptInT")]
public partial class VoterOptInT
{
    [Key]
    public int VoterK { get; set; }

    [Key]
    [StringLength(10)]
    [Unicode(false)]
    public string PartnerK { get; set; } = null!;

    [Required]
    [StringLength(1)]
    [Unicode(false)]
    public string VoterStatusK { get; set; } = null!;

    /// <summary>
    /// This is datetime rather than the smalldatetime used on visits, so LastChanged keeps seconds.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime LastChanged { get; set; }

    [ForeignKey("VoterK")]
    [InverseProperty("VoterOptInTs")]
    public virtual VoterT VoterKNavigation { get; set; } = null!;

    [ForeignKey("VoterStatusK")]
    [InverseProperty("VoterOptInTs")]
    public virtual VoterStatusN VoterStatusKNavigation { get; set; } = null!;
}
