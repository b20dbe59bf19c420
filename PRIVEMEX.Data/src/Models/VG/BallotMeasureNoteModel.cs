/*
 * Entity for a sourced note attached to a ballot measure: a source link, a captured image with its
 * MIME type and audit fields, and per-culture note text. Note text resolves as on
 * BallotMeasureModel, choosing the en-US or es-US row case-insensitively with a TranslationFactory
 * fallback. GetImageBase64String turns the stored bytes into a data URI. CopyFrom clones a note
 * through a System.Text.Json round trip and zeroes its keys so the copy can be saved as a new row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;

namespace PRIVEMEX.Data.Models.VG
{
    public class BallotMeasureNoteModel
    {
        [Key]
        public int BallotMeasureNoteK { get; set; }
        public int BallotMeasureK { get; set; }
        public int BallotMeasureInfoTypeK { get; set; }
        public bool IsFor { get; set; }
        public int BallotMeasureNoteTypeK { get; set; }
        [Required, StringLength(1000), Unicode(false)]
        public string SourceUrl { get; set; }
        [Required, StringLength(1000), Unicode(false)]
        public string SourceLinkText { get; set; }
        /// <summary>
        /// Mapped to a date-only column, so any time part is not kept in the database.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime? ImageDate { get; set; }
        public int ImageCapturedBy { get; set; }

        [Required]
        public byte[] Image { get; set; }
        [Required, StringLength(250), Unicode(false)]
        public string Changed { get; set; }
        public bool ShowDisclaimer { get; set; }
        public int SortOrder { get; set; }
        [StringLength(100), Unicode(false)]
        public string? ImageMimeType { get; set; }
        public int AuthK { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime AuthDate { get; set; }
        public ICollection<BallotMeasureNoteLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<BallotMeasureNoteLanguageModel>();

        public PersonModel Author { get; set; }
        public BallotMeasureModel BallotMeasure { get; set; }
        public BallotMeasureInfoTypeModel BallotMeasureInfoType { get; set; }
        public BallotMeasureNoteTypeModel BallotMeasureNoteType { get; set; }

        /// <summary>
        /// Returns an empty string unless the image is non-null and longer than 20 bytes. The MIME
        /// value follows "image/" and defaults to "jpg" when null. For a 5000-byte image with
        /// ImageMimeType "png", the result starts with "data:image/png;base64," followed by the
        /// encoded bytes.
        /// </summary>
        public string GetImageBase64String()
        {
            if (Image != null && Image.Length > 20)
            {
                return $"data:image/{(ImageMimeType ?? "jpg")};base64," + Convert.ToBase64String(Image);
            }

            return "";
        }

        /// <summary>
        /// Convenience property for accessing the computed English language BallotMeasureNotetranslation object.
        /// </summary>
        public BallotMeasureNoteLanguageModel EnglishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureNoteLanguageModel>("en-US");

        /// <summary>
        /// Convenience property for accessing the computed Spanish language BallotMeasureNotetranslation object.
        /// </summary>
        public BallotMeasureNoteLanguageModel SpanishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureNoteLanguageModel>("es-US");

        public string? EnglishNote => EnglishLanguage?.TranslationNoteData?.Value ?? "";

        /// <summary>
        /// "es-US" in any letter case selects Spanish, and any other culture gives English. Missing
        /// data gives an empty string, and a null culture throws from ToLower.
        /// </summary>
        public string? Note(string cultureInfoK)
        {
            if (cultureInfoK.ToLower() == "es-US".ToLower())
            {
                return SpanishLanguage?.TranslationNoteData?.Value ?? "";
            }

            return EnglishLanguage?.TranslationNoteData?.Value ?? "";
        }

        /// <summary>
        /// Throws ArgumentNullException on a null source. The copy holds only what System.Text.Json
        /// writes and reads back, so computed getters such as EnglishLanguage are written but not
        /// restored. Serialization also walks any loaded navigation objects such as Author and
        /// BallotMeasure.
        /// </summary>
        public static BallotMeasureNoteModel CopyFrom(BallotMeasureNoteModel source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source), "The object to be copied cannot be null.");
            }

            // Serialize the source object to JSON
            string jsonString = JsonSerializer.Serialize(source);

            // Deserialize to create a deep copy and return it
            var copy = JsonSerializer.Deserialize<BallotMeasureNoteModel>(jsonString);
            // A zero key makes EF Core treat the copy as a new entity when it is added rather than
            // as the source row.
            copy.BallotMeasureNoteK = 0; // clear primary key
            // Each copied language row and its data object also get zero keys, so they are
            // inserted as new rows instead of pointing at the source's.
            foreach (var lang in copy.Languages)
            {
                lang.BallotMeasureNoteLanguageK = 0;
                lang.BallotMeasureNoteLanguageK = 0;
                // Every copied language row must have TranslationNoteData, or this line throws.
                // Its ObjectIntK is cleared along with its key.
                lang.TranslationNoteData.TranslationDataK = 0;
                lang.TranslationNoteData.ObjectIntK = 0;
            }

            return copy; 
        }
    }
}
