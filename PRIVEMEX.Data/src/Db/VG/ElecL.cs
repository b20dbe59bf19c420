/*
 * Per-culture row for an election. The unique index on (CultureInfoK, ElecK) allows at most one
 * row for each election in each culture. The two navigations with ForeignKey attributes tie the
 * row to CultureInfoN and ElecT.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("ElecL")]
[Index("CultureInfoK", "ElecK", Name = "IX_UniqueElecL", IsUnique = true)]
public class ElecL
{
    /// <summary>
    /// Surrogate key. Uniqueness of the culture and election pair comes from the index, not from
    /// this key.
    /// </summary>
    [Key]
    public int ElecTranslationK { get; set; }

    public int ElecK { get; set; }

    /// <summary>
    /// Must equal an existing CultureInfoN key, and uses the same five-character limit.
    /// </summary>
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; } = null!;

    public int TranslatableTableK { get; set; }

    public int ElecAlertK { get; set; }

    public int ElecNoteK { get; set; }

    public int ElecPresidentialNoteK { get; set; }

    [ForeignKey("CultureInfoK")]
    [InverseProperty("ElecLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; } = null!;

    [ForeignKey("ElecK")]
    [InverseProperty("ElecLs")]
    public virtual ElecT ElecKNavigation { get; set; } = null!;

    public virtual TranslationDataT TranslationDataT { get; set; } = null!;

    public virtual TranslationDataT TranslationDataT1 { get; set; } = null!;

    public virtual TranslationDataT TranslationDataTNavigation { get; set; } = null!;
}
