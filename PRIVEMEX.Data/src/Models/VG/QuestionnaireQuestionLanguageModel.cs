using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// Language model for managing translatable fields for questionnaire questions.
/// </summary>
public class QuestionnaireQuestionLanguageModel : ILanguageModel
{
    [Key]
    public int QuesTranslationK { get; set; }

    /// <summary>
    /// Gets or sets the PK of the the questionnaire question.
    /// </summary>
    public int QuesK { get; set; }

    /// <summary>
    /// Gets or sets the culture info repesenting the language.
    /// </summary>
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    /// <summary>
    /// This field is separate from TranslationTextData and has its own column key (EmptyMsgK), so
    /// both can be translated independently.
    /// </summary>
    public TranslationDataModel TranslationEmptyMsgData { get; set; }

    public TranslationDataModel TranslationTextData { get; set; }

    /// <summary>
    /// Show ILanguageModel's ObjectIntK as its Db column name.
    /// </summary>
    int ILanguageModel.ObjectIntK
    {
        // Exposes QuesK as the interface's object key for shared translation handling.
        get => QuesK;
        set => QuesK = value;
    }

    public string Text => TranslationTextData?.Value ?? string.Empty;

    public string EmptyMsg => TranslationEmptyMsgData?.Value ?? string.Empty;

    /// <summary>
    /// The table row representing the language in the translation tables
    /// is equal to the value of a new local in the tables primary key
    /// to limit simple translation lookup layout because we need the table name to always be accurate.
    /// So each language in the tables has to have the table row inline with the PK value.
    /// This is okay because the translation cache key is comprised of tableK, objectK, and propertyK, (not objectK)
    /// </summary>
    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.QuestionnaireQuestion;

    /// <summary>
    /// The column representing the name of the field in tblVG_Question that the Text value maps to
    /// (used for edits)
    /// is equal to the value of the local "TextK" to limit simple translation lookup layout
    /// because we need the table name to always be accurate.
    /// So each field requiring translation in the tables has to have the column/property row inline with the PK value.
    /// This is okay because the translation cache key is comprised of tableK, objectK, and propertyK, (not objectK)
    /// </summary>
    public int TextK { get; set; } = 1;

    /// <summary>
    /// The column representing the name of the field in tblVG_Question that the WhenEmpty value maps to
    /// (used for edits)
    /// is equal to the value of the local "EmptyMsgK" to limit simple translation lookup layout
    /// because we need the table name to always be accurate.
    /// So each field requiring translation in the tables has to have the column/property row inline with the PK value.
    /// This is okay because the translation cache key is comprised of tableK, objectK, and propertyK, (not objectK)
    /// </summary>
    public int EmptyMsgK { get; set; } = 2;
}
