/*
 * Entity for table AddrT holding one required text of up to 1000 characters, keyed by IdentityK.
 * It is tied to a PersT row through PersK and to an AddrTypeN row through the four-character
 * AddrTypeK.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("AddrT")]
public class AddrT
{
    public int PersK { get; set; }

    [Required]
    [StringLength(4)]
    [Unicode(false)]
    public string AddrTypeK { get; set; }

    [Key]
    public int IdentityK { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string Text { get; set; }

    [ForeignKey("AddrTypeK")]
    [InverseProperty("AddrTs")]
    public virtual AddrTypeN AddrTypeKNavigation { get; set; }

    [ForeignKey("PersK")]
    [InverseProperty("AddrTs")]
    public virtual PersT PersKNavigation { get; set; }
}
