/*
 * Lookup table mapping each one-character VoterStatusK code to its required Text, with
 * VoterOptInTs listing the opt-in rows that use the code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VoterStatusN")]
public partial class VoterStatusN
{
    [Key]
    [StringLength(1)]
    [Unicode(false)]
    public string VoterStatusK { get; set; } = null!;

    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    [InverseProperty("VoterStatusKNavigation")]
    public virtual ICollection<VoterOptInT> VoterOptInTs { get; set; } = new HashSet<VoterOptInT>();
}
