/*
 * Per-culture translation row for a FAQ entry that holds both the question and the answer
 * translations, mapped to QAK through ILanguageModel.ObjectIntK.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Models.Interfaces;

namespace PRIVEMEX.Data.Models.VG;

public class QuestionAnswerLanguageModel : ILanguageModel
{
    [Key]
    public int QATranslationK { get; set; }
    public int QAK { get; set; }

    [Required]
    [StringLength(5)]
    public string CultureInfoK { get; set; } = null!;

    public TranslationDataModel? TranslationAnswerData { get; set; }
    public TranslationDataModel? TranslationQuestionData { get; set; }

    int ILanguageModel.ObjectIntK { get { return QAK; } set { QAK = value; } }

    /// <summary>
    /// Each instance starts tied to the FAQ table, with distinct field keys: 1 for the question and
    /// 2 for the answer.
    /// </summary>
    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.FAQ;
    public int QuestionK { get; set; } = 1;
    public int AnswerK { get; set; } = 2;
}
