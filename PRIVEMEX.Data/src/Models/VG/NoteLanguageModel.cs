/*
 * Holds one culture's text for a note: the note key, a culture code, and one translated field
 * whose key defaults to 1. Note returns that field's value, or an empty string when no translation
 * data is attached. ObjectIntK maps to NoteK.
 */
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.Interfaces;

namespace PRIVEMEX.Data.Models.VG;

public class NoteLanguageModel : ILanguageModel
{
    [Key]
    public int NoteTranslationK { get; set; }

    public int NoteK { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int TranslatableTableK { get; set; } = (int)Data.Libs.DbEnums.TranslatableTable.Note;

    public int NoteTextK { get; set; } = 1;


    int ILanguageModel.ObjectIntK { get => NoteK; set => NoteK = value; }

    // The Named Properties

    public string Note => TranslationNoteTextData?.Value ?? string.Empty;


    // The Translation Fields

    public TranslationDataModel TranslationNoteTextData { get; set; }
}
