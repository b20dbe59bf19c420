/*
 * Maps a ballot measure row for Entity Framework Core. It is the parent of three child sets
 * (endorsers, per-culture text rows and notes), and each child points back through a foreign key
 * on BallotMeasureK and ElecK. ElecK is both a key part and the foreign key to ElecF, and
 * OfficeTypeK links to OfficeTypeFN.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("BallotMeasureF")]
public class BallotMeasureF
{
    [Key]
    public int BallotMeasureK { get; set; }

    [Key]
    public int ElecK { get; set; }

    public int OfficeK { get; set; }

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Text { get; set; }

    /// <summary>
    /// Without a StringLength these non-Unicode columns are unbounded, and without [Required] they
    /// are nullable; the per-culture BallotMeasureL rows require their counterparts.
    /// </summary>
    [Unicode(false)]
    public string BallotLanguage { get; set; }

    [Unicode(false)]
    public string WhatItMeans { get; set; }

    [StringLength(10)]
    [Unicode(false)]
    public string TermForAccept { get; set; }

    [StringLength(10)]
    [Unicode(false)]
    public string TermForReject { get; set; }

    [StringLength(1000)]
    [Unicode(false)]
    public string OCDID { get; set; }

    [StringLength(1000)]
    [Unicode(false)]
    public string Alert { get; set; }

    public byte OfficeLevelK { get; set; }

    public byte OfficeSeqK { get; set; }

    public int OfficeTypeK { get; set; }

    /// <summary>
    /// Required and one character long, so saving a null value fails at the database.
    /// </summary>
    [Required]
    [StringLength(1)]
    [Unicode(false)]
    public string StatusCode { get; set; }

    [StringLength(100)]
    [Unicode(false)]
    public string VotingDistrict { get; set; }

    public int? GradeK { get; set; }

    [ForeignKey("ElecK")]
    [InverseProperty("BallotMeasureFs")]
    public virtual ElecF ElecKNavigation { get; set; }

    [ForeignKey("OfficeTypeK")]
    [InverseProperty("BallotMeasureFs")]
    public virtual OfficeTypeFN OfficeTypeKNavigation { get; set; }

    /// <summary>
    /// Each collection starts as an empty HashSet, so children can be added to a new measure
    /// without a null check; entries compare by reference because these entity classes do not
    /// override Equals.
    /// </summary>
    [InverseProperty("BallotMeasureF")]
    public virtual ICollection<BallotMeasureEndorserF> BallotMeasureEndorserFs { get; set; } = new HashSet<BallotMeasureEndorserF>();

    [InverseProperty("BallotMeasureF")]
    public virtual ICollection<BallotMeasureL> BallotMeasureLs { get; set; } = new HashSet<BallotMeasureL>();

    [InverseProperty("BallotMeasureF")]
    public virtual ICollection<BallotMeasureNoteF> BallotMeasureNoteFs { get; set; } = new HashSet<BallotMeasureNoteF>();
}
