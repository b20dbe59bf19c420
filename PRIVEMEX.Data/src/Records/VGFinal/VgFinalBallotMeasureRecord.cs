/*
 * Holds one ballot measure for the final voter guide: flat text fields, keys, linked office and
 * election objects, notes, endorsers and a list of per-culture language models. GetGrade collapses
 * the nullable GradeK into a sign of 1, -1 or 0. The *Text methods choose the Spanish model when
 * the culture key equals "es-US" ignoring case, the English one otherwise, and return "" when the
 * chosen field is null.
 */
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Models.VG;
using static PRIVEMEX.Data.Libs.DbEnums;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.Linq;
using BallotMeasureLanguageModel = PRIVEMEX.Data.Models.VgFinal.BallotMeasureLanguageModel;

namespace PRIVEMEX.Data.Records.VGFinal;
public class VgFinalBallotMeasureRecord
{
    public int BallotMeasureK { get; set; }
    public int ElecK { get; set; }
    public int OfficeK { get; set; }
    /// <summary>
    /// These flat text fields are separate from the language models; none of the *Text methods
    /// below read them.
    /// </summary>
    public string Text { get; set; }
    public string BallotLanguage { get; set; }
    public string WhatItMeans { get; set; }
    public string WhatItMeansAccept { get; set; }
    public string WhatItMeansReject { get; set; }
    public string TermForAccept { get; set; }
    public string TermForReject { get; set; }
    public string VotingDistrict { get; set; }
    public string Alert { get; set; }
    public int OfficeLevelK { get; set; }
    public byte OfficeSeqK { get; set; }
    public int OfficeTypeK { get; set; }
    public int? GradeK { get; set; }
    public bool HaveArguments { get; set; }
    public bool HaveEndorsements { get; set; }
    public bool HaveFinancialData { get; set; }
    public bool HaveOtherInformation { get; set; }

    public VgFinalOfficeTypeRecord OfficeType { get; set; }
    public PoliticalOfficeLevelModel OfficeLevel { get; set; }
    public PRIVEMEX.Data.Models.VgFinal.ElectionModel Election { get; set; }
    
    /// <summary>
    /// Notes and Endorsers have no initializer, so they stay null until assigned.
    /// </summary>
    public List<VgFinalBallotMeasureNoteRecord> Notes { get; set; }
    public List<VgFinalBallotMeasureEndorserRecord> Endorsers { get; set; }
    /// <summary>
    /// A null GradeK is cast as 0 and, like any value not listed, gives 0. For example,
    /// Grade.LeansLiberal gives -1 and Grade.VerifiedConservative gives 1. Although the return type
    /// is int?, every path returns a number, never null.
    /// </summary>
    public int? GetGrade()
    {
        var result = 0;
        switch ((Grade)(GradeK ?? 0))
        {
            case Grade.Conservative:
            case Grade.VerifiedConservative:
            case Grade.ConservativeConditional:
            case Grade.LeansConservative:
                result = 1;
                break;

            case Grade.FarLeft:
            case Grade.Liberal:
            case Grade.VerifiedLiberal:
            case Grade.LiberalConditional:
            case Grade.LeansLiberal:
                result = -1;
                break;

            // Moderate is listed on its own but gives the same 0 as default.
            case Grade.Moderate:
                result = 0;
                break;

            default:
                result = 0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Languages is searched again on every read, with both sides lowercased, so "EN-us" matches.
    /// When no entry matches, the factory's model for "en-US" is returned but not added to
    /// Languages, so edits to it are not kept.
    /// </summary>
    [JsonIgnore]
    public BallotMeasureLanguageModel EnglishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? Models.TranslationFactory.NewLanguageModel<BallotMeasureLanguageModel>("en-US");

    [JsonIgnore]
    public BallotMeasureLanguageModel SpanishLanguage => Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? Models.TranslationFactory.NewLanguageModel<BallotMeasureLanguageModel>("es-US");

    /// <summary>
    /// JsonIgnore keeps System.Text.Json from writing or reading this list; it starts as whatever
    /// TranslationFactory.NewLanguages returns.
    /// </summary>
    [JsonIgnore]
    public List<BallotMeasureLanguageModel> Languages { set; get; } = Models.TranslationFactory.NewLanguages<BallotMeasureLanguageModel>();

    /// <summary>
    /// Any culture other than "es-US", including unknown ones, falls back to English. cultureInfoK
    /// must be non-null because ToLower is called on it.
    /// </summary>
    public string BallotLanguageText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return (SpanishLanguage?.BallotLanguage ?? "");
        }
        else
        {
            return (EnglishLanguage?.BallotLanguage ?? "");
        }
    }

    public string WhatItMeansText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return (SpanishLanguage?.WhatItMeans ?? "");
        }
        else
        {
            return (EnglishLanguage?.WhatItMeans ?? "");
        }
    }

    public string WhatItMeansAcceptText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return (SpanishLanguage?.WhatItMeansAccept ?? "");
        }
        else
        {
            return (EnglishLanguage?.WhatItMeansAccept ?? "");
        }
    }

    public string WhatItMeansRejectText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return (SpanishLanguage?.WhatItMeansReject ?? "");
        }
        else
        {
            return (EnglishLanguage?.WhatItMeansReject ?? "");
        }
    }

    public string TermForAcceptText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return (SpanishLanguage?.TermForAccept ?? "");
        }
        else
        {
            return (EnglishLanguage?.TermForAccept ?? "");
        }
    }

    public string TermForRejectText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return (SpanishLanguage?.TermForReject ?? "");
        }
        else
        {
            return (EnglishLanguage?.TermForReject ?? "");
        }
    }

    /// <summary>
    /// Reads Alert from the chosen language model, not the flat Alert property.
    /// </summary>
    public string AlertText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return (SpanishLanguage?.Alert ?? "");
        }
        else
        {
            return (EnglishLanguage?.Alert ?? "");
        }
    }
}
