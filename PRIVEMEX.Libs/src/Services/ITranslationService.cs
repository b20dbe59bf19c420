/*
 * Declares translation of single strings, by default from English to US Spanish, and of whole
 * translation data models.
 */
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Libs.Services
{
    public interface ITranslationService
    {
        Task<string?> TranslateAsync(string? source, string sourceCulture = "en-US", string targetCulture = "es-US");
        Task TranslateDataAsync(TranslationDataModel translationFromData, TranslationDataModel translationToData);
    }
}
