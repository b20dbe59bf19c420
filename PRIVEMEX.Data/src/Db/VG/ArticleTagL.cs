/*
 * Per-culture translation row for an ArticleTagT tag in table ArticleTagL. The unique index on
 * ArticleTagK and CultureInfoK allows at most one translation row per tag and culture. The TextK
 * integer is not bound to the TranslationDataT navigation by any attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("ArticleTagL")]
[Index("ArticleTagK", "CultureInfoK", Name = "IX_UniqueArticleTagL", IsUnique = true)]
public class ArticleTagL
{
    [Key]
    public int ArticleTagTranslationK { get; set; }

    public int ArticleTagK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int TranslatableTableK { get; set; }

    public int TextK { get; set; }

    [ForeignKey("ArticleTagK")]
    [InverseProperty("ArticleTagLs")]
    public virtual ArticleTagT ArticleTagKNavigation { get; set; }

    [ForeignKey("CultureInfoK")]
    [InverseProperty("ArticleTagLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; }

    public virtual TranslationDataT TranslationDataT { get; set; }
}
