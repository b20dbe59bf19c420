/*
 * Represents one ballot measure note with its source link, optional image and sort order, plus
 * per-culture translations in Languages. The English and Spanish accessors search Languages by
 * culture key and fall back to a new model from TranslationFactory. NoteText chooses between those
 * two accessors. The language members are left out of JSON serialization.
 */
using System.Text.Json.Serialization;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VgFinal;

namespace PRIVEMEX.Data.Records.VGFinal;

public class VgFinalBallotMeasureNoteRecord
{
    public int BallotMeasureNoteK { get; set; }
    public int BallotMeasureK { get; set; }
    public int ElecK { get; set; }
    public int BallotMeasureInfoTypeK { get; set; }
    public string BallotMeasureInfoType { get; set; }
    public int BallotMeasureInfoSeq { get; set; }
    public bool IsFor { get; set; }
    public int BallotMeasureNoteTypeK { get; set; }
    public string Note { get; set; }
    public string SourceUrl { get; set; }
    public string SourceLinkText { get; set; }
    public DateTime? ImageDate { get; set; }
    public int ImageCapturedBy { get; set; }
    public byte[] Image { get; set; }
    public bool ShowDisclaimer { get; set; }
    public int SortOrder { get; set; }
    public string ImageMimeType { get; set; }

    /// <summary>
    /// Both sides are lowercased, so a key such as "EN-us" matches. When nothing matches, a new
    /// model from TranslationFactory is returned instead.
    /// </summary>
    [JsonIgnore]
    public BallotMeasureNoteLanguageModel EnglishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureNoteLanguageModel>("en-US");
    [JsonIgnore]
    public BallotMeasureNoteLanguageModel SpanishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureNoteLanguageModel>("es-US");

    public string NoteText(string cultureInfoK)
    {
        // Any other culture, such as "fr-FR", falls back to English. A null cultureInfoK throws on
        // ToLower, and a missing note becomes "".
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.Note ?? "";
        }
        return EnglishLanguage?.Note ?? "";
    }
        
    /// <summary>
    /// Starts with TranslationFactory's list so the language accessors always have a list to
    /// search.
    /// </summary>
    [JsonIgnore]
    public List<BallotMeasureNoteLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<BallotMeasureNoteLanguageModel>();
}
