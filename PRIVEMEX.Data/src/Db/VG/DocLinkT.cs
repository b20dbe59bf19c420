/*
 * Entity for one link row belonging to a DocLinkR parent. A unique index on (DocLinkK, Text) stops
 * link text from repeating within a parent, while the same text may appear under different
 * parents.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("DocLinkT")]
[Index("DocLinkK", "Text", Name = "IX_DocLinkT_UniqueText", IsUnique = true)]
public class DocLinkT
{
    /// <summary>
    /// Foreign key to DocLinkR, bound through DocLinkKNavigation below.
    /// </summary>
    public int DocLinkK { get; set; }

    /// <summary>
    /// desc: only needed for entry point pages, entries will all have 0 
    /// </summary>
    public byte Seq { get; set; }

    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string DocUrl { get; set; } = null!;

    /// <summary>
    /// PrimaryK, not DocLinkK, is the key, so many rows can share one DocLinkK.
    /// </summary>
    [Key]
    public int PrimaryK { get; set; }

    [ForeignKey("DocLinkK")]
    [InverseProperty("DocLinkTs")]
    public virtual DocLinkR DocLinkKNavigation { get; set; } = null!;
}
