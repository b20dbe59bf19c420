using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// search by text, persK, type, and weight
/// </summary>
[Table("DonT")]
[Index("DonTypeK", Name = "IX_DonT_DonTypeK")]
[Index("PersK", Name = "IX_DonT_PersK")]
[Index("Text", Name = "IX_DonT_UniqueText", IsUnique = true)]
public class DonT
{
    /// <summary>
    /// desc: Numeric identifier.
    /// </summary>
    [Key]
    public int DonK { get; set; }

    /// <summary>
    /// desc: Foreign Key to DonTypeN.
    /// </summary>
    public byte DonTypeK { get; set; }

    /// <summary>
    /// Nullable, so a donor need not be a person. IX_DonT_PersK still indexes the null rows.
    /// </summary>
    public int? PersK { get; set; }

    /// <summary>
    /// desc: Used in table and for sort. Foreign Key to DonWeightN.
    /// </summary>
    public int DonWeightK { get; set; }

    /// <summary>
    /// desc: Name. old prop name: Name
    /// </summary>
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    /// <summary>
    /// desc: Short name without any excess words.
    /// </summary>
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Abbreviation { get; set; } = null!;

    /// <summary>
    /// desc: Long paragraph notes explaining org, and maybe some other basic facts.
    /// </summary>
    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string Description { get; set; } = null!;

    /// <summary>
    /// desc: Notes about which names to use when more than one, which people to use, when to search; esp. useful for the surveyors and data tasks.   old prop name: Notes
    /// </summary>
    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string Notes { get; set; } = null!;

    /// <summary>
    /// desc: primary link for this donor.
    /// </summary>
    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string Url { get; set; } = null!;

    /// <summary>
    /// desc: Date (including time) last significantly changed, not basic data refreshed.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime LastChanged { get; set; }

    /// <summary>
    /// desc: last manual verification.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime LastVerified { get; set; }

    /// <summary>
    /// desc: Last date the extra attributes were refreshed.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? LastRefreshed { get; set; }

    /// <summary>
    /// desc: This change log is used when generating email donation follow up checklists for this donor.
    /// </summary>
    [Required]
    [Unicode(false)]
    public string ChangeLog { get; set; } = null!;

    /// <summary>
    /// values:  A state.  desc: Only some donors are interested in only part of the country.
    ///            fk: T_DonT_St;
    /// </summary>
    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string StateK { get; set; } = null!;

    /// <summary>
    /// desc: Is the person who this donor represents deceased.
    /// </summary>
    public bool Deceased { get; set; }

    /// <summary>
    /// DonTypeK is a byte, so DonTypeN keys run from 0 to 255.
    /// </summary>
    [ForeignKey("DonTypeK")]
    [InverseProperty("DonTs")]
    public virtual DonTypeN DonTypeKNavigation { get; set; } = null!;

    /// <summary>
    /// Required; each donor must point at an existing DonWeightN row.
    /// </summary>
    [ForeignKey("DonWeightK")]
    [InverseProperty("DonTs")]
    public virtual DonWeightN DonWeightKNavigation { get; set; } = null!;

    /// <summary>
    /// StateK is two characters and must match a StateNT key.
    /// </summary>
    [ForeignKey("StateK")]
    [InverseProperty("DonTs")]
    public virtual StateNT StateKNavigation { get; set; } = null!;

    /// <summary>
    /// Search history rows depend on DonK; removing a donor needs its DonPrevSearchT rows handled
    /// first.
    /// </summary>
    [InverseProperty("DonKNavigation")]
    public virtual ICollection<DonPrevSearchT> DonPrevSearchTs { get; set; } = new HashSet<DonPrevSearchT>();
}
