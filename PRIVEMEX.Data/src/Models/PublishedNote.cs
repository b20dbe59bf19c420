/*
 * Converts several kinds of note models and records into one publishable shape, plus JSON-ignored
 * helpers for display. Each constructor copies the same text, source, image and disclaimer fields;
 * the CandidateNoteModel constructor leaves NoteK at 0. The UI properties turn the image bytes
 * into a data URL and build element ids and a caption from NoteK and ImageDate.
 */
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.VGFinal;
using System;
using System.Linq;
using System.Text.Json.Serialization;

namespace PRIVEMEX.Data.Models;

public class PublishedNote
{
    public int NoteK { get; set; }

    public string Note { get; set; }

    public int SortOrder { get; set; }

    public string SourceUrl { get; set; }

    public string SourceLinkText { get; set; }

    public byte[] Image { get; set; }

    public DateTime? ImageDate { get; set; }

    public int ImageCapturedBy { get; set; }

    public bool? ShowDisclaimer { get; set; }

    public string ImageMimeType { get; set; }

    #region Constructors

    public PublishedNote()
    {
    }

    public PublishedNote(CandidateNoteModel note)
    {
        Note = note.Note;
        SortOrder = note.SortOrder;
        SourceUrl = note.SourceUrl;
        SourceLinkText = note.SourceLinkText;
        Image = note.Image;
        ImageCapturedBy = note.ImageCapturedBy;
        ShowDisclaimer = note.ShowDisclaimer;
        ImageMimeType = note.ImageMimeType;
        ImageDate = note.ImageDate;
    }

    public PublishedNote(CandidateQuestionNoteModel note)
    {
        // A null NoteK becomes 0, so the selectors then give img0 and imgThumb0.
        NoteK = note.NoteK ?? 0;
        Note = note.Note;
        SortOrder = note.SortOrder;
        SourceUrl = note.SourceUrl;
        SourceLinkText = note.SourceLinkText;
        Image = note.Image;
        ImageCapturedBy = note.ImageCapturedBy;
        ShowDisclaimer = note.ShowDisclaimer;
        ImageMimeType = note.ImageMimeType;
        ImageDate = note.ImageDate;
    }

    public PublishedNote(BallotMeasureNoteModel note)
    {
        NoteK = note.BallotMeasureNoteK;
        Note = note?.Note;
        SortOrder = note.SortOrder;
        SourceUrl = note.SourceUrl;
        SourceLinkText = note.SourceLinkText;
        Image = note.Image;
        ImageCapturedBy = note.ImageCapturedBy;
        ShowDisclaimer = note.ShowDisclaimer;
        ImageMimeType = note.ImageMimeType;
        ImageDate = note.ImageDate;
    }

    public PublishedNote(VgFinalBallotMeasureNoteRecord note)
    {
        NoteK = note.BallotMeasureNoteK;
        Note = note?.Note;
        SortOrder = note.SortOrder;
        SourceUrl = note.SourceUrl;
        SourceLinkText = note.SourceLinkText;
        Image = note.Image;
        ImageCapturedBy = note.ImageCapturedBy;
        ShowDisclaimer = note.ShowDisclaimer;
        ImageMimeType = note.ImageMimeType;
        ImageDate = note.ImageDate;
    }

    #endregion

    #region UI Attributes

    /// <summary>
    /// A data URL is built only when at least one byte is above zero, so a null array or one with
    /// only zero bytes gives ""; a null mime type defaults to jpg, as in data:image/jpg;base64,....
    /// </summary>
    [JsonIgnore] public string ImageURL => Image != null && Image.Any(x => x > 0)
        ? $"data:image/{ImageMimeType ?? "jpg"};base64," +
          Convert.ToBase64String(Image)
        : "";

    /// <summary>
    /// Element ids come from NoteK: NoteK 42 gives img42 here and imgThumb42 below, so notes
    /// sharing a NoteK share ids.
    /// </summary>
    [JsonIgnore] public string NoteKImageSelector => $"img{NoteK}";

    [JsonIgnore] public string NoteKThumbnailSelector => $"imgThumb{NoteK}";

    /// <summary>
    /// A null ImageDate formats as nothing, giving "Captured on ".
    /// </summary>
    [JsonIgnore] public string NoteCaption => $"Captured on {ImageDate:MM/dd/yyyy}";

    #endregion
}
