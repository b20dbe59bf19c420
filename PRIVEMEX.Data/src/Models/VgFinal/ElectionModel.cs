/*
 * Describes one election: its key, state, day, title and publishing flags, with alert and note
 * text stored both directly and in per-culture language rows. Preview keys are the election key
 * plus a fixed offset. ShortName strips set words and the leading token from the title, and
 * ElectionYear comes from ElecDay. The *Text methods use the Spanish row for es-US, where null
 * becomes an empty string, and the English row otherwise. On the English side, a null value falls
 * back to the model's own ElecAlert, ElecNote or ElecPresidentialNote.
 */
using PRIVEMEX.Data.Interfaces.VgFinal;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Models.VgFinal
{
    // This PriveMexFinalElectionRecord interface is done because ElectionModel
    // references both PRIVEMEX.Data and PRIVEMEX.Data.Interfaces.  Since 
    // Services/VgFinal/ElectionCacheService.cs references ElectionModel and
    // DorviNia.Interfaces, ElectionModel must comply with 
    // PriveMexFinalElectionRecord interface for consumers of the class
    public class ElectionModel : PriveMexFinalElectionRecord
    {
        public const int ElecK_OffsetForPreview = 10000;
        /// <summary>
        /// Adds the offset, so election 25 maps to 10025.
        /// </summary>
        public static int ElecK_ForPreview(int elecK)
        {
            return ElecK_OffsetForPreview + elecK;
        }

        public int ElecK { get; set; }
        public string StateK { get; set; } = null!;
        public DateTime ElecDay { get; set; }
        public string Text { get; set; } = null!;
        public bool ShowPres { get; set; }
        public DateTime? PubDate { get; set; }
        public bool IsPrimary { get; set; }
        public bool? IsWithinParty { get; set; }
        public bool IsRunoff { get; set; }
        public bool IsSpecial { get; set; }
        public string? PartyK { get; set; }
        public int? LogRunPubK { get; set; }
        public int? ElecPublishTypeK { get; set; }
        public DateTime? DisplayUntilDate { get; set; }
        public bool PreviewInProgress { get; set; }
        public string? ArgsJson { get; set; }

        public string? ElecAlert { get; set; }

        public string? ElecNote { get; set; }

        public string? ElecPresidentialNote { get; set; }

        #region Helper Fields
        public USStateModel? USState { get; set; }
        #endregion

        public string ShortName => GetShortName(this.Text);

        /// <summary>
        /// Trace: "(PAST) 2022 Primary Election" loses "(PAST) " and " Election" to become "2022
        /// Primary", then Remove drops everything through the first space, giving "Primary". With
        /// no space, IndexOf returns -1 and Remove(0, 0) leaves the string unchanged. Each Replace
        /// ignores case and removes every occurrence.
        /// </summary>
        public static string GetShortName(string name)
        {
            if(string.IsNullOrEmpty(name))
            {
                return "";
            }
            var shortName = name.Replace("(PAST) ", "", StringComparison.InvariantCultureIgnoreCase);
            shortName = shortName.Replace(" Election", "", StringComparison.InvariantCultureIgnoreCase);
            shortName = shortName.Replace(" Open", "", StringComparison.InvariantCultureIgnoreCase);
            // Remove election year
            return shortName.Remove(0, shortName.IndexOf(' ') + 1);
        }

        /// <summary>
        /// Only the year of ElecDay is used; its month, day and time are ignored.
        /// </summary>
        public int ElectionYear => this.ElecDay.Year;

        public ElectionLanguageModel EnglishLanguage =>
            this.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<ElectionLanguageModel>("en-US");

        public ElectionLanguageModel SpanishLanguage =>
            this.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<ElectionLanguageModel>("es-US");

        /// <summary>
        /// For English, a null ElecAlert on the language row falls back to this model's ElecAlert,
        /// so the result can still be null. The Spanish branch has no such fallback and returns an
        /// empty string instead. The two note methods below follow the same pattern.
        /// </summary>
        public string? ElecAlertText(string cultureInfoK) => cultureInfoK.ToLower() == "es-US".ToLower() ?
            this.SpanishLanguage?.ElecAlert ?? "" :
            this.EnglishLanguage?.ElecAlert ?? this.ElecAlert;

        public string? ElecNoteText(string cultureInfoK) => cultureInfoK.ToLower() == "es-US".ToLower() ?
            this.SpanishLanguage?.ElecNote ?? "" :
            this.EnglishLanguage?.ElecNote ?? this.ElecNote;

        public string? ElecPresidentialNoteText(string cultureInfoK) => cultureInfoK.ToLower() == "es-US".ToLower() ?
            this.SpanishLanguage?.ElecPresidentialNote ?? "" :
            this.EnglishLanguage?.ElecPresidentialNote ?? this.ElecPresidentialNote;

        /// <summary>
        /// The language lookups call FirstOrDefault on this list directly, so it must stay
        /// non-null.
        /// </summary>
        public List<ElectionLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<ElectionLanguageModel>();
    }
}
