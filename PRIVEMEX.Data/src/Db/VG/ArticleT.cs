/*
 * Entity for table ArticleT, an article with a page name, an optional byline and publication date,
 * active and featured flags, and a category key. Its per-culture texts are in ArticleL, and its
 * tags are reached through ArticleTagArticleR join rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("ArticleT")]
public class ArticleT
{
    [Key]
    public int ArticleK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string PageName { get; set; }

    /// <summary>
    /// Each of the three images has an optional byte column, an optional URL column and its own
    /// length column further down.
    /// </summary>
    public byte[] HeroImage { get; set; }

    [Unicode(false)]
    public string HeroImageURL { get; set; }

    public byte[] TeaserImage { get; set; }

    [Unicode(false)]
    public string TeaserImageURL { get; set; }

    [StringLength(100)]
    [Unicode(false)]
    public string BylineName { get; set; }

    /// <summary>
    /// Mapped to the SQL Server datetime type rather than datetime2, and nullable.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? PublicationDate { get; set; }

    [Unicode(false)]
    public string UrlPdf { get; set; }

    public bool IsActive { get; set; }

    public bool IsFeatured { get; set; }

    /// <summary>
    /// Plain integer with no navigation, so EF Core cannot Include the ArticleCategoryN row from
    /// here.
    /// </summary>
    public int ArticleCategoryK { get; set; }

    public byte[] CarouselTileImage { get; set; }

    [Unicode(false)]
    public string CarouselTileImageURL { get; set; }

    /// <summary>
    /// These lengths are non-nullable longs, unlike the nullable image and URL columns they
    /// accompany.
    /// </summary>
    public long HeroImageLength { get; set; }

    public long TeaserImageLength { get; set; }

    public long CarouselTileImageLength { get; set; }

    [InverseProperty("ArticleKNavigation")]
    public virtual ICollection<ArticleL> ArticleLs { get; set; } = new HashSet<ArticleL>();

    [InverseProperty("ArticleKNavigation")]
    public virtual ICollection<ArticleTagArticleR> ArticleTagArticleRs { get; set; } = new HashSet<ArticleTagArticleR>();
}
