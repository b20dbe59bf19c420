/*
 * Maps a candidate row keyed by ElecK, RaceK, PrimaryPartyK and CanK; the first three also form
 * the foreign key to RaceF, so a candidate's race is fixed by its key. It is the principal for the
 * one-to-one CanDataF and for the CanNoteF, CanQuestF and CanUrlTypeFR collections. It also
 * references itself to link a running mate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

/// <summary>
/// These single-column indexes let lookups filter on CanK or on ElecK without the other key parts.
/// </summary>
[Table("CanF")]
[Index("CanK", Name = "IX_CanF_CanK")]
[Index("ElecK", Name = "IX_CanF_ElecK")]
public class CanF
{
    [Key]
    public int ElecK { get; set; }

    [Key]
    public int RaceK { get; set; }

    [Key]
    [StringLength(20)]
    [Unicode(false)]
    public string PrimaryPartyK { get; set; }

    [Key]
    public int CanK { get; set; }

    /// <summary>
    /// PartyK is the candidate's own foreign key to PartyFN and is separate from PrimaryPartyK,
    /// which belongs to the key.
    /// </summary>
    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string PartyK { get; set; }

    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string Title { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string First { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string Last { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Suffix { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string Grade { get; set; }

    public byte? GradeK { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string PublicEmail { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string PublicPhone { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string OfficeEmail { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string OfficePhone { get; set; }

    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string About { get; set; }

    public bool Incumbent { get; set; }

    [Required]
    [StringLength(1)]
    [Unicode(false)]
    public string WinnerStatusCode { get; set; }

    [Required]
    [StringLength(402)]
    [Unicode(false)]
    public string LastFirst { get; set; }

    [Required]
    [StringLength(5000)]
    [Unicode(false)]
    public string GrOverPartnerK { get; set; }

    /// <summary>
    /// Required binary column of at most 500 bytes.
    /// </summary>
    [Required]
    [MaxLength(500)]
    public byte[] GrOverGradeK { get; set; }

    [StringLength(452)]
    [Unicode(false)]
    public string FullName { get; set; }

    /// <summary>
    /// [Required] makes the column NOT NULL although the property is bool?, so it must be set to
    /// true or false before saving.
    /// </summary>
    [Required]
    public bool? IsPrimaryCandidate { get; set; }

    /// <summary>
    /// Null means no running mate. When set, the foreign key on ElecK, RaceK, PrimaryPartyK and
    /// RunningMateCanK can only match a candidate in the same race and primary party. For example,
    /// a row with CanK 7 and RunningMateCanK 9 loads row 9 of that race as CanFNavigation, and row
    /// 9's InverseCanFNavigation then contains row 7.
    /// </summary>
    public int? RunningMateCanK { get; set; }

    [ForeignKey("ElecK,RaceK,PrimaryPartyK,RunningMateCanK")]
    [InverseProperty("InverseCanFNavigation")]
    public virtual CanF CanFNavigation { get; set; }

    [ForeignKey("PartyK")]
    [InverseProperty("CanFs")]
    public virtual PartyFN PartyKNavigation { get; set; }

    [ForeignKey("ElecK,RaceK,PrimaryPartyK")]
    [InverseProperty("CanFs")]
    public virtual RaceF RaceF { get; set; }

    [InverseProperty("CanF")]
    public virtual CanDataF CanDataF { get; set; }

    [InverseProperty("CanF")]
    public virtual ICollection<CanNoteF> CanNoteFs { get; set; } = new HashSet<CanNoteF>();

    [InverseProperty("CanF")]
    public virtual ICollection<CanQuestF> CanQuestFs { get; set; } = new HashSet<CanQuestF>();

    [InverseProperty("CanF")]
    public virtual ICollection<CanUrlTypeFR> CanUrlTypeFRs { get; set; } = new HashSet<CanUrlTypeFR>();

    /// <summary>
    /// This is the other side of the self-reference: the candidates whose RunningMateCanK names
    /// this one.
    /// </summary>
    [InverseProperty("CanFNavigation")]
    public virtual ICollection<CanF> InverseCanFNavigation { get; set; } = new HashSet<CanF>();
}
