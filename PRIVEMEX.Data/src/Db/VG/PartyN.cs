/*
 * Lookup entity for the PartyN table, keyed by a varchar string of up to 250 characters with
 * display Text. It is the other end of two relations: ElecT rows through their
 * PublishPartyKNavigation and PersT rows through PartyKNavigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
namespace PRIVEMEX.Data.Db.VG;

[Table("PartyN")]
public partial class PartyN
{
    public PartyN()
    {
        ElecTs = new HashSet<ElecT>();
        PersTs = new HashSet<PersT>();
    }

    [Key]
    [StringLength(250)]
    [Unicode(false)]
    public string PartyK { get; set; } = null!;
    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    [InverseProperty("PublishPartyKNavigation")]
    public virtual ICollection<ElecT> ElecTs { get; set; }
    [InverseProperty("PartyKNavigation")]
    public virtual ICollection<PersT> PersTs { get; set; }
}
