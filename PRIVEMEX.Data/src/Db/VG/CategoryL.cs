/*
 * Maps CategoryL, which holds a category's name in one culture as the TextK key into translation
 * data, loaded through TranslationDataT.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("CategoryL")]
[Index("CultureInfoK", "CategoryK", Name = "IX_UniqueCategoryL", IsUnique = true)]
public class CategoryL
{
    [Key]
    public int CategoryTranslationK { get; set; }

    public int CategoryK { get; set; }

    [Required]
    [Unicode(false)]
    [StringLength(5)]
    public string CultureInfoK { get; set; } = null!;

    public int TranslatableTableK { get; set; }

    public int TextK { get; set; }

    [ForeignKey("CategoryK")]
    [InverseProperty("CategoryLs")]
    public virtual CategoryN CategoryKNavigation { get; set; } = null!;

    [ForeignKey("CultureInfoK")]
    [InverseProperty("CategoryLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; } = null!;

    public virtual TranslationDataT TranslationDataT { get; set; } = null!;
}
