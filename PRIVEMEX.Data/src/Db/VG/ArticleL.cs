/*
 * Per-culture translation row for an ArticleT article in table ArticleL. Six integer columns,
 * TitleK through TwitterTeaserK, each stand for one part of the article. The class also carries
 * six TranslationDataT navigations, and none of them has a foreign-key attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("ArticleL")]
public class ArticleL
{
    [Key]
    public int ArticleTranslationK { get; set; }

    public int ArticleK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int TranslatableTableK { get; set; }

    public int TitleK { get; set; }

    public int SubtitleK { get; set; }

    public int ContentsK { get; set; }

    public int NewsTeaserK { get; set; }

    public int SocialMediaTeaserK { get; set; }

    public int TwitterTeaserK { get; set; }

    [ForeignKey("ArticleK")]
    [InverseProperty("ArticleLs")]
    public virtual ArticleT ArticleKNavigation { get; set; }

    [ForeignKey("CultureInfoK")]
    [InverseProperty("ArticleLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; }

    /// <summary>
    /// No attribute ties these numbered navigations to TitleK through TwitterTeaserK, so a
    /// navigation's suffix alone does not tell which column it follows.
    /// </summary>
    public virtual TranslationDataT TranslationDataT { get; set; }

    public virtual TranslationDataT TranslationDataT1 { get; set; }

    public virtual TranslationDataT TranslationDataT2 { get; set; }

    public virtual TranslationDataT TranslationDataT3 { get; set; }

    public virtual TranslationDataT TranslationDataT4 { get; set; }

    public virtual TranslationDataT TranslationDataTNavigation { get; set; }
}
