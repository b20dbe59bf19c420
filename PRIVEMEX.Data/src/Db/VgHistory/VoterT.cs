/*
 * Maps one voter, keyed by VoterK, with first and last visit times, request-sent dates, and a set
 * of mr-prefixed address, referral and culture columns. The related VisitT, VoterAddrT,
 * VoterChoiceT, VoterChoicesT and VoterOptInT rows all point back here through VoterK and appear
 * in the five collections. The required address columns cannot be null, and VoterTExtensions
 * classifies a voter by which of them hold empty strings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VoterT")]
public partial class VoterT
{
    [Key]
    public int VoterK { get; set; }

    [Column(TypeName = "smalldatetime")]
    public DateTime FirstVisit { get; set; }

    [Column(TypeName = "smalldatetime")]
    public DateTime LastVisit { get; set; }

    /// <summary>
    /// date columns keep no time of day, unlike the smalldatetime visit times above them.
    /// </summary>
    [Column(TypeName = "date")]
    public DateTime? SurvReqSent { get; set; }

    [Column(TypeName = "date")]
    public DateTime? DonReqSent { get; set; }

    /// <summary>
    /// All the mr columns are required except mrLat, mrLon, mrCounty and mrCulture, which may be
    /// null.
    /// </summary>
    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string mrPartnerK { get; set; } = null!;

    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string mrReferralType { get; set; } = null!;

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string mrAddress { get; set; } = null!;

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string mrCity { get; set; } = null!;

    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string mrState { get; set; } = null!;

    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string mrZip { get; set; } = null!;

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string mrMatchedAddr { get; set; } = null!;

    [StringLength(200)]
    [Unicode(false)]
    public string? Email { get; set; }

    /// <summary>
    /// numeric(18, 6) keeps six digits after the decimal point and at most twelve before it.
    /// </summary>
    [Column(TypeName = "numeric(18, 6)")]
    public decimal? mrLat { get; set; }

    [Column(TypeName = "numeric(18, 6)")]
    public decimal? mrLon { get; set; }

    [StringLength(100)]
    [Unicode(false)]
    public string? mrCounty { get; set; }

    [StringLength(10)]
    [Unicode(false)]
    public string? mrCulture { get; set; }

    [InverseProperty("VoterKNavigation")]
    public virtual ICollection<VisitT> VisitTs { get; set; } = new HashSet<VisitT>();

    [InverseProperty("VoterKNavigation")]
    public virtual ICollection<VoterAddrT> VoterAddrTs { get; set; } = new HashSet<VoterAddrT>();

    [InverseProperty("VoterKNavigation")]
    public virtual ICollection<VoterChoiceT> VoterChoiceTs { get; set; } = new HashSet<VoterChoiceT>();

    [InverseProperty("VoterKNavigation")]
    public virtual ICollection<VoterChoicesT> VoterChoicesTs { get; set; } = new HashSet<VoterChoicesT>();

    [InverseProperty("VoterKNavigation")]
    public virtual ICollection<VoterOptInT> VoterOptInTs { get; set; } = new HashSet<VoterOptInT>();
}
