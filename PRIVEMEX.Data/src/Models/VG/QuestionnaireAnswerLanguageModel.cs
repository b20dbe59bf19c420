using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// Language model for managing translatable fields for questionnaire answers.
/// </summary>
public class QuestionnaireAnswerLanguageModel : ILanguageModel
{
    [Key]
    public int AnsTranslationK { get; set; }

    /// <summary>
    /// Gets or sets the PK of the tblVG_Ans.
    /// </summary>
    public int AnsK { get; set; }

    /// <summary>
    /// Gets or sets the culture info repesenting the language.
    /// </summary>

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    /// <summary>
    /// Holds the stored value for AnsText; when it is null, AnsText yields an empty string rather
    /// than null.
    /// </summary>
    public TranslationDataModel TranslationAnsTextData { get; set; }

    /// <summary>
    /// Show ILanguageModel's ObjectIntK as its Db column name.
    /// </summary>
    int ILanguageModel.ObjectIntK
    {
        // Maps the interface's generic object key onto AnsK, so shared translation code reads and
        // writes this column.
        get => AnsK;
        set => AnsK = value;
    }

    /// <summary>
    /// Gets the translated questionnaire option text.
    /// </summary>
    public string AnsText => TranslationAnsTextData?.Value?.ToString() ?? "";

    /// <summary>
    /// The table row representing the language in the translation tables
    /// is equal to the value of a new local in the tables primary key
    /// to limit simple translation lookup layout because we need the table name to always be accurate.
    /// So each language in the tables has to have the table row inline with the PK value.
    /// This is okay because the translation cache key is comprised of tableK, objectK, and propertyK, (not objectK)
    /// </summary>
    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.Answer;

    /// <summary>
    /// The column representing the name of the field in tblVG_Ans that the Text value maps to
    /// (used for edits)
    /// is equal to the value of the local "AnsTextK" to limit simple translation lookup layout
    /// because we need the table name to always be accurate.
    /// So each field requiring translation in the tables has to have the column/property row inline with the PK value.
    /// This is okay because the translation cache key is comprised of tableK, objectK, and propertyK, (not objectK)
    /// </summary>
    public int AnsTextK { get; set; } = 1;
}
