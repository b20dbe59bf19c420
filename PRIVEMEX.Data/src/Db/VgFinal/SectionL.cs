/*
 * Maps per-culture text for a section, with optional EmptyMessage text. A unique index allows one
 * row per culture code and section.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("SectionL")]
[Index(nameof(CultureInfoK), nameof(SectionK), Name = "IX_SectionL", IsUnique = true)]
public class SectionL
{
    [Key]
    public int SectionLanguageK { get; set; }
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }
    /// <summary>
    /// Nullable, so a row need not belong to a section.
    /// </summary>
    public int? SectionK { get; set; }
    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string Text { get; set; }
    [Unicode(false)]
    public string EmptyMessage { get; set; }

    [ForeignKey(nameof(SectionK))]
    [InverseProperty("SectionLs")]
    public virtual SectionFN SectionKNavigation { get; set; }
}
