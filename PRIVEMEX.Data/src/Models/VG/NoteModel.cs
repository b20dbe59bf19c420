/*
 * A note tied by CanK, QuesK and AuthK to the Candidate, Question and Author navigations, with a
 * source link, an optional captured image, and per-culture text in Languages. CreateNewNote builds
 * a note from scalar values and CopyFrom builds one from an existing note; both give every
 * language entry new translation data. Readers get text through EnglishText or NoteText, and the
 * image as a data URI.
 */
using PRIVEMEX.Data.Models.Interfaces;


namespace PRIVEMEX.Data.Models.VG;

public class NoteModel
{
    public int CanK { get; set; }

    public int QuesK { get; set; }

    public int AuthK { get; set; }

    [Key]
    public int NoteK { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(1000)]
    [Unicode(false)]
    public string SourceUrl { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(1000)]
    [Unicode(false)]
    public string SourceLinkText { get; set; }

    [Column(TypeName = "date")]
    public DateTime? ImageDate { get; set; }

    public int ImageCapturedBy { get; set; }

    [Required(AllowEmptyStrings = false)]
    public byte[] Image { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(250)]
    [Unicode(false)]
    public string Changed { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime AuthDate { get; set; }

    public bool ShowDisclaimer { get; set; }

    public int SortOrder { get; set; }

    [StringLength(100)]
    [Unicode(false)]
    public string ImageMimeType { get; set; }


    /// <summary>
    /// The English language version 
    /// </summary>
    public NoteLanguageModel EnglishLanguage => Languages?.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ??
                                                TranslationFactory.NewLanguageModel<NoteLanguageModel>("en-US");
    /// <summary>
    /// The Spanish language version 
    /// </summary>
    public NoteLanguageModel SpanishLanguage => Languages?.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ??
                                                TranslationFactory.NewLanguageModel<NoteLanguageModel>("es-US");

    public string EnglishText => EnglishLanguage?.TranslationNoteTextData?.Value ?? "";

    /// <summary>
    /// Spanish is chosen only for es-US, in any letter case; every other culture gets English.
    /// Unlike EnglishText, it requires the chosen entry's translation data to be set, as both
    /// factories do for each entry in Languages. cultureInfoK must not be null.
    /// </summary>
    public string NoteText(string cultureInfoK) =>
        cultureInfoK.ToLower() == "es-US".ToLower() ? SpanishLanguage.TranslationNoteTextData.Value : EnglishLanguage.TranslationNoteTextData.Value;


    /// <summary>
    /// Languages supported for this Note
    /// </summary>
    public ICollection<NoteLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<NoteLanguageModel>();

    public PersonModel Author { get; set; }

    public PersonModel Candidate { get; set; }

    public QuestionnaireQuestionModel Question { get; set; }

    /// <summary>
    /// When Image holds more than 20 bytes, returns a data URI such as "data:image/png;base64,...",
    /// using "jpg" if ImageMimeType is null. A null image, or one of 20 bytes or fewer, gives an
    /// empty string.
    /// </summary>
    public string GetImageBase64String()
    {
        // return image file as Base64String
        return Image != null && Image.Length > 20 ? $"data:image/{ImageMimeType ?? "jpg"};base64," + Convert.ToBase64String(Image) : "";
    }

    /// <summary>
    /// NoteK stays 0 and the image fields stay unset. Every entry in the default Languages gets
    /// translation data under field key 1, which matches NoteLanguageModel.NoteTextK's default.
    /// </summary>
    public static NoteModel CreateNewNote(int quesK, int authK, int canK, DateTime authDate, string sourceUrl = "", string sourceLinkText = "",
        string changed = "", int sortOrder = 0, bool showDisclaimer = false)
    {
        var editor = new NoteModel
        {
            CanK = canK,
            QuesK = quesK,
            AuthK = authK,
            AuthDate = authDate,
            SourceUrl = sourceUrl,
            SourceLinkText = sourceLinkText,
            Changed = changed,
            SortOrder = sortOrder,
            ShowDisclaimer = showDisclaimer
        };

        foreach (var language in editor.Languages)
        {
            language.TranslationNoteTextData = TranslationFactory.NewTranslationDataModel(language, 1);
        }

        return editor;
    }

    /// <summary>
    /// Copies the keys, source link and disclaimer flag, but not NoteK or any image field. Changed
    /// is set to "Copied" and SortOrder is reset to 0.
    /// </summary>
    public static NoteModel CopyFrom(NoteModel sourceNote)
    {
        var newNote = new NoteModel
        {
            AuthK = sourceNote.AuthK, AuthDate = sourceNote.AuthDate, CanK = sourceNote.CanK, SourceUrl = sourceNote.SourceUrl, SourceLinkText = sourceNote.SourceLinkText,
            Changed = "Copied", SortOrder = 0, ShowDisclaimer = sourceNote.ShowDisclaimer, QuesK = sourceNote.QuesK
        };

        // For each culture in the new note, the source must hold exactly one entry matching
        // regardless of case, with translation data set; otherwise Single throws. Only the Value
        // string is copied.
        foreach (var language in newNote.Languages)
        {
            // start a new copy 
            language.TranslationNoteTextData = TranslationFactory.NewTranslationDataModel(language, 1);

            // copy the value
            var loc = sourceNote.Languages.Single(x => x.CultureInfoK.ToLower() == language.CultureInfoK.ToLower());

            language.TranslationNoteTextData.Value = loc.TranslationNoteTextData.Value;
        }

        return newNote;
    }
}
