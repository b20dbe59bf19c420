/*
 * Holds one election's data for publishing: its key, state, date, flags, notes, and child lists of
 * races, ballot measures, office levels and office types. The ElecAlertText, ElecNoteText and
 * ElecPresidentialNoteText methods pick text by culture. An "es-US" request is routed to the
 * Spanish language model, and any other culture goes to the English one. Only the English path
 * falls back on the record's own fields. The constructor fills every list, so the language getters
 * and AllRacesReady start from non-null collections. Languages and the two lookups built on it are
 * left out of JSON serialization.
 */
using PRIVEMEX.Data.Interfaces.VgFinal;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgFinal;
using System.Text.Json.Serialization;
using ElectionLanguageModel = PRIVEMEX.Data.Models.VgFinal.ElectionLanguageModel;
using ElectionModel = PRIVEMEX.Data.Models.VgFinal.ElectionModel;

namespace PRIVEMEX.Data.Records.VGFinal;

public record VgFinalElectionRecord : PriveMexFinalElectionRecord
{
    #region Properties

    public int ElecK { get; set; }

    #region State

    public string StateK { get; set; }

    public USStateModel USState { get; set; }

    #endregion


    public DateTime ElecDay { get; set; }

    /// <summary>
    /// Has no setter and is read from ElecDay each time, so it always follows the stored date.
    /// </summary>
    public int ElectionYear { get { return ElecDay.Year; } }



    public string Text { get; set; }

    /// <summary>
    /// Computed on every read from Text through ElectionModel.GetShortName, so it changes whenever
    /// Text does.
    /// </summary>
    public string ShortName { get { return ElectionModel.GetShortName(Text); } }



    public bool ShowPres { get; set; }


    public DateTime? PubDate { get; set; }

    public bool IsPrimary { get; set; }

    public bool? IsWithinParty { get; set; }

    public bool IsRunoff { get; set; }

    public bool IsSpecial { get; set; }



    public string PartyK { get; set; }

    public int? ElecPublishTypeK { get; set; }

    public DateTime? DisplayUntilDate { get; set; }

    public bool PreviewInProgress { get; set; }



    public string ElecAlert { get; set; }

    public string ElecNote { get; set; }

    public string ElecPresidentialNote { get; set; }


    #region Children

    public List<VgFinalRaceRecord> Races { get; set; }

    public List<VgFinalBallotMeasureRecord> BallotMeasures { get; set; }

    public List<PoliticalOfficeLevelModel> OfficeLevels { get; set; }

    public List<VgFinalOfficeTypeRecord> OfficeTypes { get; set; }

    #endregion

    #region Languages

    [JsonIgnore]
    public List<ElectionLanguageModel> Languages { get; set; }

    [JsonIgnore]
    public ElectionLanguageModel EnglishLanguage
    {
        get
        {
            // Matches the culture key case-insensitively. When no entry exists, a new en-US model
            // is returned without being added to Languages, so changes made to it are not kept.
            return Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower())
                ?? TranslationFactory.NewLanguageModel<ElectionLanguageModel>("en-US");
        }
    }

    [JsonIgnore]
    public ElectionLanguageModel SpanishLanguage
    {
        get
        {
            return Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower())
                ?? TranslationFactory.NewLanguageModel<ElectionLanguageModel>("es-US");
        }
    }

    public string ElecAlertText(string cultureInfoK)
    {
        // Any culture other than es-US, including unknown ones, gets English text, and a null
        // cultureInfoK throws on ToLower here.
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            // Spanish text never falls back to the record's own ElecAlert field.
            return SpanishLanguage?.ElecAlert ?? "";
        }

        // If the English model has no alert, the record's ElecAlert field is used instead.
        return EnglishLanguage?.ElecAlert ?? ElecAlert;
    }

    public string ElecNoteText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.ElecNote ?? "";
        }

        return EnglishLanguage?.ElecNote ?? ElecNote;
    }

    public string ElecPresidentialNoteText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.ElecPresidentialNote ?? "";
        }

        return EnglishLanguage?.ElecPresidentialNote ?? ElecPresidentialNote;
    }

    #endregion

    #region methods

    public bool AllRacesReady
    {
        get
        {
            // A null Races list counts as ready, and an empty one also passes because Any finds no
            // race that is not ready.
            if (Races is null)
            {
                return true;
            }

            return !Races.Any(r => r.IsReadyToPublish == false);
        }
    }

    #endregion

    #endregion

    #region Constructors

    public VgFinalElectionRecord() : base()
    {
        this.Races = new();
        this.BallotMeasures = new();
        this.OfficeLevels = new();
        this.OfficeTypes = new();

        // Languages is taken from TranslationFactory instead of an empty list, and the lists above
        // start empty so callers do not meet null.
        this.Languages = TranslationFactory.NewLanguages<ElectionLanguageModel>();
    }

    #endregion
}
