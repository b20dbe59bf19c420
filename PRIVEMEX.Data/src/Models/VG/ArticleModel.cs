using PRIVEMEX.Data.Models.Interfaces;
using PRIVEMEX.Data.Libs.Extensions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using D = PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Data.Models.VG;



/// <summary>
/// Shared columns and read helpers for the full, lite and image-length article shapes.
/// </summary>
public record ArticleBaseModel
{
    #region Database Columns

    [Key]
    public int ArticleK { get; set; }

    [Required]
    [StringLength(50)]
    public string PageName { get; set; } = null!;

    [StringLength(100)]
    public string? BylineName { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? PublicationDate { get; set; }

    public bool IsActive { get; set; }

    public bool IsFeatured { get; set; }

    // length of asset in database.. used as a quick flag to not do unneeded database lookups downstream
    public long HeroImageLength { get; set; }
    /// <summary>
    /// A value greater than zero means the image is stored; see the Has flags on
    /// ArticleImageLengthModel.
    /// </summary>
    public long TeaserImageLength { get; set; }
    public long CarouselTileImageLength { get; set; }

    /// <summary>
    /// Returns an empty string when there is no publication date; the default format gives output
    /// like "March 5, 2024".
    /// </summary>
    public string PublicationDateFormatted(string format = "MMMM d, yyyy") => PublicationDate.HasValue ? PublicationDate.Value.ToString(format) : "";


    public List<ArticleTagArticleLink>? ArticleTagLinks { get; set; } = new();
    /// <summary>
    /// Starts with the languages built by TranslationFactory, so a new article has language rows
    /// before anything is loaded or saved.
    /// </summary>
    public List<ArticleLanguageModel>? Languages { get; set; } = TranslationFactory.NewLanguages<ArticleLanguageModel>();

    #endregion


    #region Language Convenience Properties

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public ArticleLanguageModel EnglishLanguage => Languages!.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<ArticleLanguageModel>("en-US");

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public ArticleLanguageModel SpanishLanguage => Languages!.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<ArticleLanguageModel>("es-US");

    /// <summary>
    /// Convenience method with two very helpful use cases
    ///  1. UI Edit operations - pass in controller's CultureInfoK member - new articles it pulls null and everything returns empty
    ///  2. User facing UI - user's supplied "cultureInfoK" - null returns English - should never be null
    /// </summary>
    public string Title(string? cultureInfoK)
    {
        // Any culture other than "es-US", null included, gets the English value, and the
        // comparison ignores case. A missing translation gives an empty string, never null.
        return cultureInfoK?.ToLower() == "es-US".ToLower() ?
            SpanishLanguage?.TranslationTitleData?.Value ?? "" :
            EnglishLanguage?.TranslationTitleData?.Value ?? "";
    }

    /// <summary>
    /// Convenience method with two very helpful use cases
    ///  1. UI Edit operations - pass in controller's CultureInfoK member - new articles it pulls null and everything returns empty
    ///  2. User facing UI - user's supplied "cultureInfoK" - null returns English - should never be null
    /// </summary>
    public string Contents(string? cultureInfoK)
    {
        // Same culture rule as Title: only "es-US" picks Spanish and everything else falls back to
        // English.
        return cultureInfoK?.ToLower() == "es-US".ToLower() ?
            SpanishLanguage?.TranslationContentsData?.Value ?? "" :
            EnglishLanguage?.TranslationContentsData?.Value ?? "";
    }

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public string EnglishTitle => EnglishLanguage?.TranslationTitleData?.Value ?? "";

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public string EnglishSubTitle => EnglishLanguage?.TranslationSubtitleData?.Value ?? "";

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public string EnglishContents => EnglishLanguage?.TranslationContentsData?.Value ?? "";

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public string EnglishNewsTeaser => EnglishLanguage?.TranslationNewsTeaserData?.Value ?? "";

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public string EnglishSocialMediaTeaser => EnglishLanguage?.TranslationSocialMediaTeaserData?.Value ?? "";

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public string EnglishTwitterTeaser => EnglishLanguage?.TranslationTwitterTeaserData?.Value ?? "";
    #endregion


    #region Tag Convenience Properties
    /// <summary>
    /// List of english tags from tags links as csv for json response to UIs
    /// </summary>
    [NotMapped]
    public string EnglishTagsCsv
    {
        get
        {
            // A link with no loaded tag still adds an empty entry, so two links where only one has
            // a tag give "Tag," rather than dropping one. The list must not be null or this
            // throws.
            IEnumerable<string> tags = ArticleTagLinks!.Select(tagLink => tagLink.ArticleTag?.EnglishText ?? string.Empty);
            // Tag text that itself contains a comma cannot be told apart from the separator once
            // joined.
            return string.Join(",", tags);
        }
    }
    #endregion
}

public record ArticleModel : ArticleBaseModel
{
    #region Database Columns
    public string? HeroImageURL { get; set; }        // URL handed from external cms to load image
    public string? TeaserImageURL { get; set; }      // URL handed from external cms to load image
    public string? CarouselTileImageURL { get; set; }// URL handed from external cms to load image
    public string? UrlPdf { get; set; }     // url used for links to documents hosted off-box
    public int ArticleCategoryK { get; set; }
    #endregion


    #region Copy
    /// <summary>
    /// Does nothing for a null source. Image URLs, UrlPdf and ArticleCategoryK are not on the
    /// source, so they keep their current values.
    /// </summary>
    public void CopyFrom(ArticleImageLengthModel? source)
    {
        if (source == null) return;

        ArticleK = source.ArticleK;
        PageName = source.PageName;
        BylineName = source.BylineName;
        PublicationDate = source.PublicationDate;
        IsActive = source.IsActive;
        IsFeatured = source.IsFeatured;
        HeroImageLength = source.HeroImageLength;
        TeaserImageLength = source.TeaserImageLength;
        CarouselTileImageLength = source.CarouselTileImageLength;
        // Cloned so that later edits to this article's tags or languages do not change the
        // source's lists.
        ArticleTagLinks = source.ArticleTagLinks.DeepClone();
        Languages = source.Languages.DeepClone();
    }
    #endregion
};

/// <summary>
/// Narrower shape that carries only the carousel and teaser URLs plus the category.
/// </summary>
public record ArticleLiteModel : ArticleBaseModel
{
    #region Database Columns
    public string? CarouselTileImageURL { get; set; }// URL handed from external cms to load image
    public string? TeaserImageURL { get; set; }      // URL handed from external cms to load image
    public int ArticleCategoryK { get; set; }

    #endregion
};

/// <summary>
/// Image lengths stand in for loading the image data; any length above zero counts as present, and
/// zero or negative counts as absent.
/// </summary>
public record ArticleImageLengthModel : ArticleBaseModel
{
    public bool HasHeroImage => this.HeroImageLength > 0;
    public bool HasTeaserImage => this.TeaserImageLength > 0;
    public bool HasCarouselImage => this.CarouselTileImageLength > 0;
};
