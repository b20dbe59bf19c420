/*
 * Holds a note attached to one candidate question through CanQuestK. The note carries an image
 * with its bytes, optional URL, MIME type, source link and capture details, plus optional
 * selectors alongside NoteK. Translated note and caption text live in Languages. EnglishLanguage
 * and SpanishLanguage choose a row by case-insensitive culture code and fall back to a new
 * TranslationFactory model. NoteText and NoteCaptionText send es-US to Spanish and any other
 * culture to English, and return an empty string for null text.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class CandidateQuestionNoteModel
    {
        [Key]
        public int CanQuestNoteK { get; set; }
        public int CanQuestK { get; set; }

        #region Image

        [Required]
        [Unicode(false)][StringLength(1000)]
        public string SourceUrl { get; set; } = null!;

        [Required]
        [Unicode(false)][StringLength(1000)]
        public string SourceLinkText { get; set; } = null!;

        [Column(TypeName = "date")]
        public DateTime? ImageDate { get; set; }

        public int ImageCapturedBy { get; set; }

        /// <summary>
        /// Because of Required, the column is non-nullable, so a row needs a byte array even when
        /// ImageUrl is set.
        /// </summary>
        [Required]
        public byte[] Image { get; set; } = null!;

        [Unicode(false)]
        public string? ImageUrl { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? AuthDate { get; set; }

        public bool ShowDisclaimer { get; set; }
        public int SortOrder { get; set; }

        [Unicode(false)][StringLength(100)]
        public string ImageMimeType { get; set; } = null!;


        #endregion

        public int? NoteK { get; set; }

        [Unicode(false)][StringLength(100)]
        public string? NoteKImageSelector { get; set; }

        [Unicode(false)][StringLength(100)]
        public string? NoteKThumbnailSelector { get; set; }


        public CandidateQuestionNoteLanguageModel EnglishLanguage =>
            this.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<CandidateQuestionNoteLanguageModel>("en-US");

        public CandidateQuestionNoteLanguageModel SpanishLanguage =>
            this.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<CandidateQuestionNoteLanguageModel>("es-US");

        /// <summary>
        /// These plain settable values are kept apart from Languages; NoteText and NoteCaptionText
        /// ignore them.
        /// </summary>
        public string? Note { get; set; } = null;
        public string? NoteCaption { get; set; } = null;

        public string NoteText(string cultureInfoK)
        {
            return cultureInfoK.ToLower() == "es-US".ToLower() ?
                this.SpanishLanguage?.Note ?? "" :
                this.EnglishLanguage?.Note ?? "";

        }
        public string NoteCaptionText(string cultureInfoK)
        {
            return cultureInfoK.ToLower() == "es-US".ToLower() ?
                this.SpanishLanguage?.NoteCaption ?? "" :
                this.EnglishLanguage?.NoteCaption ?? "";
        }

        /// <summary>
        /// The language properties read this list without a null check, so it must not be set to
        /// null.
        /// </summary>
        public List<CandidateQuestionNoteLanguageModel> Languages { get; set; } =
            TranslationFactory.NewLanguages<CandidateQuestionNoteLanguageModel>();
    }
}
