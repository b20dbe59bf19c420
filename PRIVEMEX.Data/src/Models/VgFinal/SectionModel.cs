/*
 * Section entity with an active flag, an Enum string and a list of SectionLanguageModel rows, one
 * per culture. Text picks the es-US row for Spanish and the en-US row otherwise.
 */
#nullable disable
using PRIVEMEX.Data.Models.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using static PRIVEMEX.Data.Models.TranslationFactory;

namespace PRIVEMEX.Data.Models.VgFinal;

public class SectionModel
{
    [Key]
    public int SectionK { get; set; }

    [Required]
    public bool? IsActive { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; }

    public List<SectionLanguageModel> Languages { get; set; } = NewLanguages<SectionLanguageModel>();

    /// <summary>
    /// Searched on each access; when no en-US row exists, a new model from NewLanguageModel is
    /// returned but not added to Languages.
    /// </summary>
    public SectionLanguageModel EnglishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? NewLanguageModel<SectionLanguageModel>("en-US");

    public SectionLanguageModel SpanishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? NewLanguageModel<SectionLanguageModel>("es-US");
    
    /// <summary>
    /// Returns "" when the chosen row's Text is null; any culture other than es-US, such as fr-FR,
    /// gets English, and a null cultureInfoK throws.
    /// </summary>
    public string Text(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
            return SpanishLanguage?.Text ?? "";
        return EnglishLanguage?.Text ?? "";
    }
}
