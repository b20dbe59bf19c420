using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// One election per row; ElecTypeK and StateK are two-letter codes that must exist in their
/// lookups.
/// </summary>
[Table("ElecT")]
public class ElecT
{
    /// <summary>
    /// old prop name: ElecK
    /// </summary>
    [Key]
    public int ElecK { get; set; }

    /// <summary>
    /// values:  An election type.  fk: T_ElecT_EtypN_of_ElecTypeK up OneToMany EtypN Required ;
    /// </summary>
    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string ElecTypeK { get; set; } = null!;

    /// <summary>
    /// values:  A state.  fk: T_ElecT_St up OneToMany State Required ;
    /// </summary>
    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string StateK { get; set; } = null!;

    /// <summary>
    /// desc: Election day. May change. old prop name: StateElecDate
    /// </summary>
    [Column(TypeName = "smalldatetime")]
    public DateTime ElecDay { get; set; }

    /// <summary>
    /// Limited to 500 characters, while Text below allows 608.
    /// </summary>
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ShortText { get; set; } = null!;

    /// <summary>
    /// desc: When surveys close.
    /// </summary>
    [Column(TypeName = "smalldatetime")]
    public DateTime SurveyCloses { get; set; }

    /// <summary>
    /// desc: Estimated date on which the results will be published.
    /// </summary>
    [Column(TypeName = "smalldatetime")]
    public DateTime EstimPublicOn { get; set; }

    /// <summary>
    /// fk: T_ElecT_Pt up OneToMany PartyN Required ;
    /// </summary>
    [Required]
    [StringLength(250)]
    [Unicode(false)]
    public string PublishPartyK { get; set; } = null!;

    /// <summary>
    /// desc: If publish uncontested officials.
    /// </summary>
    public bool PublishUncontested { get; set; }

    /// <summary>
    /// desc: id est if anyone would likely be interested in taking this survey which may be uncontested
    /// </summary>
    public bool SuggestCanSurveyInv { get; set; }

    /// <summary>
    /// desc: show offices in a key election even if not contested.
    /// </summary>
    public bool ShowPres { get; set; }

    /// <summary>
    /// No Required attribute, so null may come back despite the non-null declaration.
    /// </summary>
    [StringLength(608)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    /// <summary>
    /// desc: Is international or presidential or such that it has dates which should be displayed everywhere.
    /// </summary>
    public bool IsSpecial { get; set; }

    /// <summary>
    /// desc: Optional dateTime for special elections to control display.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? DisplayUntilDate { get; set; }

    /// <summary>
    /// desc: optional presidential election to include
    /// </summary>
    public int? IncludePresElecK { get; set; }

    /// <summary>
    /// Required reference; an ElecTypeK with no matching ElecTypeN row fails on save.
    /// </summary>
    [ForeignKey("ElecTypeK")]
    [InverseProperty("ElecTs")]
    public virtual ElecTypeN ElecTypeKNavigation { get; set; } = null!;

    /// <summary>
    /// PublishPartyK is a string key up to 250 characters that must match a PartyN key.
    /// </summary>
    [ForeignKey("PublishPartyK")]
    [InverseProperty("ElecTs")]
    public virtual PartyN PublishPartyKNavigation { get; set; } = null!;

    /// <summary>
    /// Shares the StateNT lookup with DonT.StateK.
    /// </summary>
    [ForeignKey("StateK")]
    [InverseProperty("ElecTs")]
    public virtual StateNT StateKNavigation { get; set; } = null!;

    /// <summary>
    /// Translations per culture; at most one per culture by IX_UniqueElecL.
    /// </summary>
    [InverseProperty("ElecKNavigation")]
    public virtual ICollection<ElecL> ElecLs { get; set; } = new HashSet<ElecL>();

    /// <summary>
    /// Offices, panels and partner overrides all hang on ElecK, so removing an election affects
    /// each of them.
    /// </summary>
    [InverseProperty("ElecKNavigation")]
    public virtual ICollection<OfficeT> OfficeTs { get; set; } = new HashSet<OfficeT>();

    [InverseProperty("ElecKNavigation")]
    public virtual ICollection<PanelT> PanelTs { get; set; } = new HashSet<PanelT>();

    [InverseProperty("ElecKNavigation")]
    public virtual ICollection<PartnerGrOverT> PartnerGrOverTs { get; set; } = new HashSet<PartnerGrOverT>();
}
