using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// Language model for managing translatable fields for questionnaire categories.
/// </summary>
public class QuestionnaireCategoryLanguageModel : ILanguageModel
{
    [Key]
    public int CategoryTranslationK { get; set; }

    /// <summary>
    /// Gets or sets the PK of the the questionnaire category.
    /// </summary>
    public int CategoryK { get; set; }

    /// <summary>
    /// Gets or sets the culture info repesenting the language.
    /// </summary>
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public virtual TranslationDataModel TranslationTextData { get; set; }

    /// <summary>
    /// Show ILanguageModel's ObjectIntK as its Db column name.
    /// </summary>
    int ILanguageModel.ObjectIntK
    {
        // Exposes CategoryK as the interface's object key for shared translation handling.
        get => CategoryK;
        set => CategoryK = value;
    }

    /// <summary>
    /// Returns string.Empty when translation data is not loaded.
    /// </summary>
    public string Text => TranslationTextData?.Value ?? string.Empty;

    /// <summary>
    /// The table row representing the language in the translation tables
    /// is equal to the value of a new local in the tables primary key
    /// to limit simple translation lookup layout because we need the table name to always be accurate.
    /// So each language in the tables has to have the table row inline with the PK value.
    /// This is okay because the translation cache key is comprised of tableK, objectK, and propertyK, (not objectK)
    /// </summary>
    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.QuestionnaireCategory;

    /// <summary>
    /// The column representing the name of the field in tblVG_Category that the Text value maps to
    /// (used for edits)
    /// is equal to the value of the local "TextK" to limit simple translation lookup layout
    /// because we need the table name to always be accurate.
    /// So each field requiring translation in the tables has to have the column/property row inline with the PK value.
    /// This is okay because the translation cache key is comprised of tableK, objectK, and propertyK, (not objectK)
    /// </summary>
    public int TextK { get; set; } = 1;
}
