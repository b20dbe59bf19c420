/*
 * Per-culture translation row for an office. The alert text lives in a linked TranslationDataModel
 * and is read through OfficeLevelAlert.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class PoliticalOfficeLanguageModel : ILanguageModel
{
    [Key]
    public int OfficeTranslationK { get; set; }
    public int OfficeK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; } = null!;

    public TranslationDataModel? TranslationOfficeLevelAlertData { get; set; }

    /// <summary>
    /// An explicit interface member, so generic language code reads and writes OfficeK through
    /// ObjectIntK.
    /// </summary>
    int ILanguageModel.ObjectIntK { get { return OfficeK; } set { OfficeK = value; } }

    public string OfficeLevelAlert
    {
        // Returns an empty string when the translation row is not loaded or its value is null.
        get { return TranslationOfficeLevelAlertData?.Value ?? string.Empty; }
    }

    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.Office;
    public int OfficeLevelAlertK { get; set; } = 1;
}
