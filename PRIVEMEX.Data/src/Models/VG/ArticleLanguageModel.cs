/*
 * Holds one culture's translated texts for an article as an entity row, tied to the article by
 * ArticleK and to a culture by a key of at most five non-Unicode characters. Each text part is a
 * nullable TranslationDataModel navigation. The ILanguageModel members are not mapped to columns.
 * They expose ArticleK as the generic object key and give fixed codes for the table and for each
 * text part, Title 1 through Twitter teaser 6.
 */
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VG;

public class ArticleLanguageModel : ILanguageModel
{
    [Key]
    public int ArticleTranslationK { get; set; }
    public int ArticleK { get; set; }

    /// <summary>
    /// ArticleBaseModel finds its English and Spanish rows by lower-casing this key, so "EN-us"
    /// still matches "en-US".
    /// </summary>
    [Required]
    [StringLength(5)]
    [Unicode(unicode: false)]
    public string CultureInfoK { get; set; } = null!;

    /// <summary>
    /// Any of these may be null; ArticleBaseModel's readers then return an empty string instead of
    /// throwing.
    /// </summary>
    public TranslationDataModel? TranslationTitleData { get; set; }
    public TranslationDataModel? TranslationSubtitleData { get; set; }
    public TranslationDataModel? TranslationContentsData { get; set; }
    public TranslationDataModel? TranslationNewsTeaserData { get; set; }
    public TranslationDataModel? TranslationSocialMediaTeaserData { get; set; }
    public TranslationDataModel? TranslationTwitterTeaserData { get; set; }

    #region ILanguageModel
    /// <summary>
    /// Explicit implementation, so it is reachable only through ILanguageModel. Setting it writes
    /// ArticleK and moves this row to another article.
    /// </summary>
    [NotMapped]
    int ILanguageModel.ObjectIntK { get => ArticleK; set => ArticleK = value; }

    /// <summary>
    /// Articles = 30
    /// </summary>
    [NotMapped]
    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.InsightArticle;

    /// <summary>
    /// Title = 1
    /// </summary>
    [NotMapped]
    public int? TitleK { get; set; } = 1;

    /// <summary>
    /// Subtitle = 2
    /// </summary>
    [NotMapped]
    public int? SubtitleK { get; set; } = 2;

    /// <summary>
    /// ContentsType = 3
    /// </summary>
    [NotMapped]
    public int? ContentsK { get; set; } = 3;

    /// <summary>
    /// News Teaser = 4
    /// </summary>
    [NotMapped]
    public int? NewsTeaserK { get; set; } = 4;

    /// <summary>
    /// Social Media Teaser = 5
    /// </summary>
    [NotMapped]
    public int? SocialMediaTeaserK { get; set; } = 5;

    /// <summary>
    /// Twitter Teaser = 6
    /// </summary>
    [NotMapped]
    public int? TwitterTeaserK { get; set; } = 6;
    #endregion
}
