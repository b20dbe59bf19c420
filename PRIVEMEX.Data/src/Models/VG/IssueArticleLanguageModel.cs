/*
 * Holds one culture's translation entry for an issue article: the article key, a culture code of
 * up to five characters, and six TranslationDataModel slots, each with its own integer field key.
 * Shared translation code reaches the article key as ObjectIntK through ILanguageModel.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.Interfaces;

namespace PRIVEMEX.Data.Models.VG;

public class IssueArticleLanguageModel : ILanguageModel
{
    [Key]
    public int IssueArticleTranslationK { get; set; }

    public int IssueArticleK { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.IssueArticle;

    /// <summary>
    /// The six field-key defaults are all distinct, one for each TranslationData property below.
    /// </summary>
    public int TitleK { get; set; } = 6;

    public int BodyK { get; set; } = 1;

    public int BibleVerseK { get; set; } = 3;

    public int WhatTheBibleSaysK { get; set; } = 2;

    public int DemocraticPartyPlatformK { get; set; } = 4;

    public int RepublicanPartyPlatformK { get; set; } = 5;

    public TranslationDataModel TranslationBibleVerseData { get; set; }

    public TranslationDataModel TranslationDemocraticPartyPlatformData { get; set; }

    public TranslationDataModel TranslationRepublicanPartyPlatformData { get; set; }

    public TranslationDataModel TranslationTitleData { get; set; }

    public TranslationDataModel TranslationWhatTheBibleData { get; set; }

    public TranslationDataModel TranslationBodyData { get; set; }


    /// <summary>
    /// Explicit implementation, so ObjectIntK is visible only through the interface, and reads and
    /// writes go straight to IssueArticleK.
    /// </summary>
    int ILanguageModel.ObjectIntK { get => IssueArticleK; set => IssueArticleK = value; }
}
