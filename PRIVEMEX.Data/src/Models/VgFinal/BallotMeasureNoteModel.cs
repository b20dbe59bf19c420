/*
 * Holds one note attached to a ballot measure, with a source link, an optional captured image and
 * per-culture translations of the note. NoteText returns the es-US translation for an es-US
 * request and the en-US one for any other culture. It falls back to "" when the row's Note is
 * null.
 */
using PRIVEMEX.Data.Libs;

namespace PRIVEMEX.Data.Models.VgFinal;

public class BallotMeasureNoteModel
{
    public int BallotMeasureNoteK { get; set; }

    public int BallotMeasureK { get; set; }

    public int ElecK { get; set; }

    public int BallotMeasureInfoTypeK { get; set; }

    public int BallotMeasureInfoSeq { get; set; }

    public bool IsFor { get; set; }

    public int BallotMeasureNoteTypeK { get; set; }

    public string Note { get; set; }

    public string SourceUrl { get; set; }

    public string SourceLinkText { get; set; }

    public DateTime? ImageDate { get; set; }

    public int ImageCapturedBy { get; set; }

    /// <summary>
    /// Raw image bytes, paired with ImageMimeType below.
    /// </summary>
    public byte[] Image { get; set; }

    public bool ShowDisclaimer { get; set; }

    public int SortOrder { get; set; }

    public string ImageMimeType { get; set; }
    
    public List<BallotMeasureNoteLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<BallotMeasureNoteLanguageModel>();

    public BallotMeasureNoteLanguageModel EnglishLanguage
    {
        // A missing en-US row yields a new factory-built model on each access; that model is not
        // stored in Languages.
        get { return Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureNoteLanguageModel>("en-US"); }
    }

    public BallotMeasureNoteLanguageModel SpanishLanguage
    {
        get { return Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureNoteLanguageModel>("es-US"); }
    }

    /// <summary>
    /// cultureInfoK must be non-null, since it is lower-cased before comparing.
    /// </summary>
    public string NoteText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.Note ?? "";
        }

        return EnglishLanguage?.Note ?? "";
    }

    public BallotMeasureModel BallotMeasure { get; set; }
}
