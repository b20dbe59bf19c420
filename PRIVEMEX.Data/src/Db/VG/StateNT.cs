/*
 * Describes one state: its name, abbreviation, FIPS code, election-information links and labels,
 * sample address fields, and contact and officeholder person keys. The two-character StateK is the
 * primary key that other tables use. Each inverse collection here gathers the rows in another
 * table that point at this state. The IX_StateNT_Text index makes Text unique across states.
 * Required strings become non-nullable varchar columns of the stated length. With nullable
 * annotations disabled, the compiler does not stop null assignments, and a save with a null in one
 * of those columns fails in the database.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG;

[Table("StateNT")]
[Index(nameof(Text), Name = "IX_StateNT_Text", IsUnique = true)]
public class StateNT
{
    /// <summary>
    /// Creates the listed navigation collections empty so related rows can be added to a new state
    /// before saving, without null checks.
    /// </summary>
    public StateNT()
    {
        DonTs            = new HashSet<DonT>();
        ElecTs           = new HashSet<ElecT>();
        EndorserStateRs  = new HashSet<EndorserStateR>();
        PanelTs          = new HashSet<PanelT>();
        PanelistStateRs  = new HashSet<PanelistStateR>();
        PartnerStateRs   = new HashSet<PartnerStateR>();
        PartnerTs        = new HashSet<PartnerT>();
        PersTs           = new HashSet<PersT>();
        StateElectionDataTs = new HashSet<StateElectionDataT>();
        VRatingOrgTs        = new HashSet<VRatingOrgT>();
    }

    /// <summary>
    /// The key is the two-character code itself, so the caller must set it before insert; EF
    /// generates no value for a string key.
    /// </summary>
    [Key]
    [StringLength(2)]
    [Unicode(false)]
    public string StateK { get; set; }
    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string Text { get; set; }
    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string Abbrev { get; set; }
    /// <summary>
    /// A byte, so FIPS values must lie in 0 to 255.
    /// </summary>
    public byte FipsCode { get; set; }
    /// <summary>
    /// Unlike the 500-character link fields, this text and Notes allow up to 5000 characters, and
    /// CanEMailInfo allows 8000.
    /// </summary>
    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string ElecInfoText { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecPollingPlaceUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecAbsenteeBallotUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecAbsenteeBallotName { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecRegStatusUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecDistrictInfoUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecVoterRegUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecInfoUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecContribInfoUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecOtherSiteName { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecOtherUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecNightResultsUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecPriName { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecGenName { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string FinanceRecByIdUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string IncumbLegInfoUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string CanListUrl { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string CanFilingInfoUrl { get; set; }
    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string Notes { get; set; }
    [Required]
    [StringLength(8000)]
    [Unicode(false)]
    public string CanEMailInfo { get; set; }
    /// <summary>
    /// smalldatetime stores values only to the minute and has a narrower date range than datetime,
    /// so seconds are rounded and values outside that range fail on save.
    /// </summary>
    [Column(TypeName = "smalldatetime")]
    public DateTime LastPub { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string SampleAddr { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string SampleCity { get; set; }
    /// <summary>
    /// Ten characters fit a ZIP+4 written with its hyphen, such as five digits, a hyphen and four
    /// digits.
    /// </summary>
    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string SampleZip { get; set; }
    /// <summary>
    /// Non-nullable, so every state must point at an existing PersT row through
    /// PriveMexContactKNavigation.
    /// </summary>
    public int  PriveMexContactK                  { get; set; }
    /// <summary>
    /// Null means no estimate is stored, which is different from an estimate of zero.
    /// </summary>
    public int? EstNumCanFed                 { get; set; }
    public int? EstNumCanSt                  { get; set; }
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string ElecRunoffName             { get; set; }
    public bool? MayFundraise                { get; set; }
    /// <summary>
    /// These nullable person keys have no navigation property or foreign key attribute in this
    /// class, so reading the related person takes a separate query on the key.
    /// </summary>
    public int? SchoolBoardContactK          { get; set; }
    public int? LocalContactK                { get; set; }
    public int? GrassrootsContactK           { get; set; }
    public int? GovernorPersK                { get; set; }
    public int? SeniorSenatorPersK           { get; set; }
    public int? JuniorSenatorPersK           { get; set; }

    /// <summary>
    /// Pairs with PersT.StateNTs, so one person can be the contact for several states while each
    /// state has exactly one contact.
    /// </summary>
    [ForeignKey(nameof(PriveMexContactK))]
    [InverseProperty(nameof(PersT.StateNTs))]
    public virtual PersT PriveMexContactKNavigation { get; set; }
    [InverseProperty(nameof(DonT.StateKNavigation))]
    public virtual ICollection<DonT> DonTs { get; set; }
    [InverseProperty(nameof(ElecT.StateKNavigation))]
    public virtual ICollection<ElecT> ElecTs { get; set; }
    [InverseProperty(nameof(EndorserStateR.StateKNavigation))]
    public virtual ICollection<EndorserStateR> EndorserStateRs { get; set; }
    [InverseProperty(nameof(PanelT.StateKNavigation))]
    public virtual ICollection<PanelT> PanelTs { get; set; }
    /// <summary>
    /// Pairs with PanelistStateR.PanelStateKNavigation rather than a property named
    /// StateKNavigation, so a rename of that property must be mirrored here.
    /// </summary>
    [InverseProperty(nameof(PanelistStateR.PanelStateKNavigation))]
    public virtual ICollection<PanelistStateR> PanelistStateRs { get; set; }
    [InverseProperty(nameof(PartnerStateR.StateKNavigation))]
    public virtual ICollection<PartnerStateR> PartnerStateRs { get; set; }
    [InverseProperty(nameof(PartnerT.StateKNavigation))]
    public virtual ICollection<PartnerT> PartnerTs { get; set; }
    /// <summary>
    /// Gathers persons whose StateKNavigation is this state, which is a separate relationship from
    /// PriveMexContactKNavigation through PersT.StateNTs.
    /// </summary>
    [InverseProperty(nameof(PersT.StateKNavigation))]
    public virtual ICollection<PersT> PersTs { get; set; }
    [InverseProperty(nameof(StateElectionDataT.StateKNavigation))]
    public virtual ICollection<StateElectionDataT> StateElectionDataTs { get; set; }
    [InverseProperty(nameof(VRatingOrgT.StateKNavigation))]
    public virtual ICollection<VRatingOrgT> VRatingOrgTs { get; set; }
    [InverseProperty(nameof(ZipDistrictN.StateKNavigation))]
    public virtual ICollection<ZipDistrictN> ZipDistrictNs { get; set; }
}
