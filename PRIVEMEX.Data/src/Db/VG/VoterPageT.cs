/*
 * Maps a voter-facing page with its template, title, hero and header text. Pages are arranged as a
 * tree through ParentK, and each page owns the ordered text parts stored in VoterPartT.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("VoterPageT")]
public class VoterPageT
{
    [Key]
    public int VoterPageK { get; set; }

    /// <summary>
    /// Nullable self-reference. A page with null here has no parent, and any other value points at
    /// another VoterPageT row.
    /// </summary>
    public int? ParentK { get; set; }

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string TemplateName { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string PageTitle { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string HeroImage { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string HeroDescr { get; set; }

    [Required]
    [StringLength(1000)]
    [Unicode(false)]
    public string PageHeader { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime LastChanged { get; set; }

    /// <summary>
    /// Required and unbounded, unlike the length-limited display fields above.
    /// </summary>
    [Required]
    [Unicode(false)]
    public string LogText { get; set; }

    [ForeignKey("ParentK")]
    [InverseProperty("InverseParentKNavigation")]
    public virtual VoterPageT ParentKNavigation { get; set; }

    /// <summary>
    /// Children of this page, the inverse of ParentKNavigation. Following it repeatedly walks down
    /// the tree.
    /// </summary>
    [InverseProperty("ParentKNavigation")]
    public virtual ICollection<VoterPageT> InverseParentKNavigation { get; set; } = new HashSet<VoterPageT>();

    [InverseProperty("VoterPageKNavigation")]
    public virtual ICollection<VoterPartT> VoterPartTs { get; set; } = new HashSet<VoterPartT>();
}
