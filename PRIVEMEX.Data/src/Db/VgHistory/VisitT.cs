/*
 * Maps one visit by a voter: VoterK ties it to VoterT, and EmailListSubscriberK optionally ties it
 * to an EmailListSubscriberT. Four collections hold the addresses, contacts, page views and races
 * recorded under the visit's VisitK. Request details such as IP, browser and referring URL are
 * required non-Unicode strings. The collections start as empty HashSets, so a new visit can take
 * child rows before saving without a null check.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VisitT")]
[Index("VoterK", Name = "IX_VisitT_VoterK")]
public partial class VisitT
{
    /// <summary>
    /// smalldatetime keeps only whole minutes and covers 1900 to 2079, so seconds are lost on save.
    /// </summary>
    [Column(TypeName = "smalldatetime")]
    public DateTime TimeStamp { get; set; }

    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string PartnerK { get; set; } = null!;

    [Key]
    public int VisitK { get; set; }

    public int VoterK { get; set; }

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string MatchedAddr { get; set; } = null!;

    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string ReferralType { get; set; } = null!;

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string IP { get; set; } = null!;

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Browser { get; set; } = null!;

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ReferringURL { get; set; } = null!;

    public bool IsBot { get; set; }

    [StringLength(10)]
    [Unicode(false)]
    public string? Culture { get; set; }

    /// <summary>
    /// This is nullable, so a visit need not come from an email-list subscriber; when it is null,
    /// EmailListSubscriberKNavigation is null too.
    /// </summary>
    public int? EmailListSubscriberK { get; set; }

    [ForeignKey("EmailListSubscriberK")]
    [InverseProperty("VisitTs")]
    public virtual EmailListSubscriberT? EmailListSubscriberKNavigation { get; set; }

    [ForeignKey("VoterK")]
    [InverseProperty("VisitTs")]
    public virtual VoterT VoterKNavigation { get; set; } = null!;

    [InverseProperty("VisitKNavigation")]
    public virtual ICollection<VisitAddrRT> VisitAddrRTs { get; set; } = new HashSet<VisitAddrRT>();

    [InverseProperty("VisitKNavigation")]
    public virtual ICollection<VisitContactT> VisitContactTs { get; set; } = new HashSet<VisitContactT>();

    [InverseProperty("VisitKNavigation")]
    public virtual ICollection<VisitPageT> VisitPageTs { get; set; } = new HashSet<VisitPageT>();

    [InverseProperty("VisitKNavigation")]
    public virtual ICollection<VisitRaceT> VisitRaceTs { get; set; } = new HashSet<VisitRaceT>();
}
