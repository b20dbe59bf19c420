using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

/// <summary>
/// Language model for managing translatable fields for race city or state.
/// </summary>
public class RaceLanguageModel : ILanguageModel
{
    [Key]
    public int RaceTranslationK { get; set; }

    /// <summary>
    /// Gets or sets the PK of the race of city or state.
    /// </summary>
    public int RaceK { get; set; }

    /// <summary>
    /// Gets or sets the culture info repesenting the language.
    /// </summary>
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public TranslationDataModel TranslationRaceAlertData { get; set; }

    /// <summary>
    /// Show ILanguageModel's ObjectIntK as its Db column name.
    /// </summary>
    int ILanguageModel.ObjectIntK
    {
        // Exposes RaceK as the interface's object key for shared translation handling.
        get => RaceK;
        set => RaceK = value;
    }

    /// <summary>
    /// Returns string.Empty when no alert translation is stored.
    /// </summary>
    public string RaceAlert => TranslationRaceAlertData?.Value ?? string.Empty;

    /// <summary>
    /// The table row representing the language in the translation tables
    /// is equal to the value of a new local in the tables primary key
    /// to limit simple translation lookup layout because we need the table name to always be accurate.
    /// So each language in the tables has to have the table row inline with the PK value.
    /// This is okay because the translation cache key is comprised of tableK, objectK, and propertyK, (not objectK)
    /// </summary>
    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.Race;

    /// <summary>
    /// The column representing the name of the field in tblRace that the RaceAlert value maps to
    /// (used for edits)
    /// is equal to the value of the local "RaceAlertK" to limit simple translation lookup layout
    /// because we need the table name to always be accurate.
    /// So each field requiring translation in the tables has to have the column/property row inline with the PK value.
    /// This is okay because the translation cache key is comprised of tableK, objectK, and propertyK, (not objectK)
    /// </summary>
    public int RaceAlertK { get; set; } = 1;
}
