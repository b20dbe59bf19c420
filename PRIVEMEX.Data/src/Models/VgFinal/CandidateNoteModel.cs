/*
 * Holds one note attached to a candidate in an election, with an optional image, its source link
 * and capture details, and keeps the translated note text in a list of per-culture language rows.
 * EnglishLanguage and SpanishLanguage pick the row whose CultureInfoK matches en-US or es-US
 * ignoring case. When no row matches, they fall back to a new model from TranslationFactory.
 * NoteText reads the Note of the row those properties return.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class CandidateNoteModel
    {
        [Key]
        public int CanNoteK { get; set; }
        public int ElecK { get; set; }

        /// <summary>
        /// Race key will denote item made in the course of processing a (primary) race
        /// default to 0 for items such as interview notes, etc
        /// </summary>
        public int RaceK { get; set; }

        [Required]
        [Unicode(false)]
        [StringLength(20)]
        public string PrimaryPartyK { get; set; } = null!;

        public int CanK { get; set; }
        public int? SectionK { get; set; }

        public int? OriginalNoteK { get; set; }

        //================================================================
        // NOT TRANSLATED
        //================================================================
        [Required][Unicode(false)][StringLength(1000)] public string SourceUrl { get; set; } = null!;
        [Required][Unicode(false)][StringLength(1000)] public string SourceLinkText { get; set; } = null!;

        [Column(TypeName = "date")]
        public DateTime? ImageDate { get; set; }

        public int ImageCapturedBy { get; set; }

        [Required]
        public byte[] Image { get; set; } = null!;

        [Column(TypeName = "datetime")]
        public DateTime? AuthDate { get; set; }

        public bool ShowDisclaimer { get; set; }
        public int SortOrder { get; set; }

        [Unicode(false)][StringLength(100)]
        public string ImageMimeType { get; set; } = null!;
        //================================================================

        public SectionModel Section { get; set; } = null!;

        /// <summary>
        /// The lookup runs again on every read and scans Languages. A fallback model built here is
        /// not added to Languages, so the next read creates another one.
        /// </summary>
        public CandidateNoteLanguageModel EnglishLanguage =>
            this.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<CandidateNoteLanguageModel>("en-US");

        public CandidateNoteLanguageModel SpanishLanguage =>
            this.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<CandidateNoteLanguageModel>("es-US");

        /// <summary>
        /// This plain value is separate from the translated rows, and NoteText never reads it.
        /// </summary>
        public string? Note { get; set; } = null;

        /// <summary>
        /// Both sides are lowercased, so "ES-us" selects Spanish and any other culture, such as
        /// "fr-FR", gets English. A null Note becomes an empty string, and a null cultureInfoK
        /// throws on ToLower.
        /// </summary>
        public string NoteText(string cultureInfoK)
        {
            return cultureInfoK.ToLower() == "es-US".ToLower() ?
                this.SpanishLanguage?.Note ?? "" :
                this.EnglishLanguage?.Note ?? "";
        }

        /// <summary>
        /// The two language properties call FirstOrDefault on this list with no null check, so
        /// assigning null here makes them throw.
        /// </summary>
        public List<CandidateNoteLanguageModel> Languages { get; set; } =
            TranslationFactory.NewLanguages<CandidateNoteLanguageModel>();
    }
}
