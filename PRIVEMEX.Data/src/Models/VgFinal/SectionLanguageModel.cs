/*
 * One culture's text and optional empty-state message for a section, linked by a nullable SectionK
 * and identified by SectionLanguageK.
 */
#nullable disable
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgFinal;

public class SectionLanguageModel : ILanguageModel
{
    [Key]
    public int SectionLanguageK { get; set; }

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int? SectionK { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string Text { get; set; }

    [Unicode(false)]
    public string EmptyMessage { get; set; }

    public int TranslatableTableK { get; set; }

    /// <summary>
    /// Reading or writing ObjectIntK through ILanguageModel goes straight to SectionLanguageK; the
    /// member is visible only when the object is typed as that interface.
    /// </summary>
    int ILanguageModel.ObjectIntK { get => SectionLanguageK; set => SectionLanguageK = value; }
}
