/*
 * Per-culture translation row for an office level. Its display text comes from a linked
 * TranslationDataModel and is read through Text.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class PoliticalOfficeLevelLanguageModel : ILanguageModel
{
    [Key]
    public int OfficeLevelTranslationK { get; set; }
    public int OfficeLevelK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; } = null!;

    public TranslationDataModel? TranslationTextData { get; set; }

    /// <summary>
    /// An explicit interface member, so generic language code reads and writes OfficeLevelK through
    /// ObjectIntK.
    /// </summary>
    int ILanguageModel.ObjectIntK { get { return OfficeLevelK; } set { OfficeLevelK = value; } }

    public string Text
    {
        // Returns an empty string when the translation row is not loaded or its value is null.
        get { return TranslationTextData?.Value ?? string.Empty; }
    }

    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.OfficeLevel;
    public int TextK { get; set; } = 1;
}
