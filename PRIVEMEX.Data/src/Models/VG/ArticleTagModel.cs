using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using D = PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// Join row between an article and a tag; one row per pairing, keyed by its own ArticleTagArticleK.
/// </summary>
public class ArticleTagArticleLink
{
    #region Database Columns

    [Key]
    public int ArticleTagArticleK { get; set; }
    public int ArticleTagK { get; set; }
    public int ArticleK { get; set; }
    #endregion


    /// <summary>
    /// Null when the tag was not loaded, which is why readers fall back to empty text.
    /// </summary>
    public virtual ArticleTagModel? ArticleTag { get; set; }
}

/// <summary>
/// One translated text row per tag per culture, following the same pattern as ArticleLanguageModel.
/// </summary>
public class ArticleTagLanguageModel : ILanguageModel
{
    [Key]
    public int ArticleTagTranslationK { get; set; }
    public int ArticleTagK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(unicode: false)]
    public string CultureInfoK { get; set; } = null!;

    public TranslationDataModel? TranslationTextData { get; set; }

    #region ILanguageModel
    /// <summary>
    /// Explicit so the shared ObjectIntK maps onto ArticleTagK without showing a second key on the
    /// class.
    /// </summary>
    [NotMapped]
    int ILanguageModel.ObjectIntK { get => ArticleTagK; set => ArticleTagK = value; }

    /// <summary>
    /// ArticleTags = 40
    /// </summary>
    [NotMapped]
    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.InsightArticleTag;

    /// <summary>
    /// Text = 1
    /// </summary>
    [NotMapped]
    public int TextK { get; set; } = 1;
    #endregion
}

/// <summary>
/// A tag with description, an optional filter flag and per-culture text. A null Filterable is kept
/// apart from false.
/// </summary>
public class ArticleTagModel
{
    #region Database Columns

    [Key]
    public int ArticleTagK { get; set; }

    public string? Description { get; set; }

    public bool? Filterable { get; set; }

    /// <summary>
    /// Starts filled from TranslationFactory so EnglishLanguage and SpanishLanguage have rows to
    /// find before any load.
    /// </summary>
    public List<ArticleTagLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<ArticleTagLanguageModel>();
    #endregion

    #region Translation convenience methods

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public ArticleTagLanguageModel? EnglishLanguage => Languages?.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<ArticleTagLanguageModel>("en-US");

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public ArticleTagLanguageModel? SpanishLanguage => Languages?.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<ArticleTagLanguageModel>("es-US");

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public string EnglishText => EnglishLanguage?.TranslationTextData?.Value ?? "";

    /// <summary>
    /// convenience property which makes 98% of use cases super nice/easy.
    /// must be dead simple EF readonly property
    /// </summary>
    [NotMapped]
    public string SpanishText => SpanishLanguage?.TranslationTextData?.Value ?? "";
    #endregion

    /// <summary>
    /// This is a massive bit of garbage technical debt that came along with legacy importing.
    /// Nothing needed this class and we moved forward without legacy imports.
    /// This was being used in one file getting NewsFeeds.
    /// It directly tied the old database to the new db which was not acceptable to the desired new architecture.
    /// It was used for "the glue" when simulating the SELECT entries. JSON output results are staying the same
    /// for our Angular client, but ultimately we will remove this and make the data smaller and more efficient.
    /// </summary>
    [NotMapped]
    public static D.TranslatableTable TranslatableTable = D.TranslatableTable.InsightArticleTag;
}
