/*
 * Maps one contact record captured during a visit, owned by a VisitT through VisitK, with partner,
 * reference and contact type plus sync tracking through IsSynced and CrmSyncStatusK.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory;

[Table("VisitContactT")]
public partial class VisitContactT
{
    [Key]
    public int VisitContactK { get; set; }

    public int VisitK { get; set; }

    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string PartnerK { get; set; } = null!;

    [StringLength(200)]
    [Unicode(false)]
    public string? Email { get; set; }

    /// <summary>
    /// Reference and ContactType lack [Required] but are non-nullable reference types, which EF
    /// Core's nullable-reference conventions also treat as required.
    /// </summary>
    [StringLength(50)]
    [Unicode(false)]
    public string Reference { get; set; } = null!;

    [StringLength(20)]
    [Unicode(false)]
    public string ContactType { get; set; } = null!;

    [Column(TypeName = "smalldatetime")]
    public DateTime TimeStamp { get; set; }

    public bool IsSynced { get; set; }

    public int? CrmSyncStatusK { get; set; }

    [ForeignKey("VisitK")]
    [InverseProperty("VisitContactTs")]
    public virtual VisitT VisitKNavigation { get; set; } = null!;
}
