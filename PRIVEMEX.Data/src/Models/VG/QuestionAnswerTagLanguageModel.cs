/*
 * Per-culture translation row for a FAQ tag. Text reads its linked TranslationDataModel and gives
 * an empty string when none is loaded.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class QuestionAnswerTagLanguageModel : ILanguageModel
{
    [Key]
    public int QuestionAnswerTagTranslationK { get; set; }
    public int QuestionAnswerTagK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string? CultureInfoK { get; set; }

    public TranslationDataModel? TranslationTextData { get; set; }

    /// <summary>
    /// Lets generic translation code read and set the tag key through ILanguageModel.
    /// </summary>
    int ILanguageModel.ObjectIntK { get { return QuestionAnswerTagK; } set { QuestionAnswerTagK = value; } }

    public string Text
    {
        get { return TranslationTextData?.Value ?? ""; }
    }

    /// <summary>
    /// Starts as the FaqTag table, the same value as QuestionAnswerTagModel.TranslatableTable.
    /// </summary>
    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.FaqTag;
    public int TextK { get; set; } = 1;
}
