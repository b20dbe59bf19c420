/*
 * Holds one ballot measure row for an election, with its own text fields, a list of per-culture
 * language rows and a numeric grade. SetGradeK converts a ballot-measure grade code into the
 * shared Grade scale stored in GradeK, and GetGrade later collapses that scale to -1, 0 or +1. The
 * *Text methods pick the Spanish row when the requested culture is es-US and the English row
 * otherwise. They read their strings from those rows, not from the same-named properties on this
 * class.
 */
using System.ComponentModel.DataAnnotations;
using static PRIVEMEX.Data.Libs.DbEnums;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VgFinal;

public class BallotMeasureModel
{
    public int BallotMeasureK { get; set; }

    public int ElecK { get; set; }

    public int OfficeK { get; set; }

    public string Text { get; set; }

    public string BallotLanguage { get; set; }

    public string WhatItMeans { get; set; }

    public string TermForAccept { get; set; }

    public string TermForReject { get; set; }

    /// <summary>
    /// Validation caps this at 100 characters, and EF Core maps it as a non-Unicode column.
    /// </summary>
    [StringLength(100)]
    [Unicode(false)]
    public string VotingDistrict { get; set; }

    /// <summary>
    /// Null until SetGradeK runs; after that, 0 marks an absent or unrecognized grade.
    /// </summary>
    public int? GradeK { get; set; }

    public string Alert { get; set; }

    public byte OfficeLevelK { get; set; }

    public byte OfficeSeqK { get; set; }

    public int OfficeTypeK { get; set; }

    public string StatusCode { get; set; }

    public string Title { get; set; }

    public string SecondaryTitle { get; set; }

    public string Question { get; set; }

    public decimal? EstimatedContributions { get; set; }

    public decimal? EstimatedExpenditures { get; set; }

    public string SysNote { get; set; }

    public string DataEntryStatus { get; set; }

    /// <summary>
    /// Translates a ballot-measure grade code into the Grade scale. Liberal and Conservative map
    /// across directly, and NoGrade becomes Moderate. Null input and any unmatched code both store
    /// 0.
    /// </summary>
    public void SetGradeK(int? ballotMeasureGrade)
    {
        if (!ballotMeasureGrade.HasValue)
        {
            GradeK = 0;
        }
        else
        {
            switch (ballotMeasureGrade)
            {
                case (int)BallotMeasureGrade.Liberal:
                    GradeK = (int)Grade.Liberal;
                    break;
                case (int)BallotMeasureGrade.Conservative:
                    GradeK = (int)Grade.Conservative;
                    break;
                case (int)BallotMeasureGrade.NoGrade:
                    GradeK = (int)Grade.Moderate;
                    break;
                default:
                    GradeK = 0;
                    break;
            }
        }
    }

    // election grade returns -1 for "Far Left", "Verified Liberal", "Liberal", "Liberal Conditional" and "Leans Liberal"
    // it returns 0 for "Moderate"
    // it returns +1 for "Leans Conservative", "Verfied Conservative", "Conservative", "Conservative Conditional"
    public int? GetGrade()
    {
        int? returnValue = null;

        // A null GradeK is looked up as 0, and any grade value not listed below falls to the
        // default and returns 0, so the result is always -1, 0 or 1.
        switch ((Grade) (GradeK ?? 0))
        {
            case Grade.FarLeft:
            case Grade.VerifiedLiberal:
            case Grade.Liberal:
            case Grade.LiberalConditional:
            case Grade.LeansLiberal:
                returnValue = -1;
                break;
            case Grade.Moderate:
                returnValue = 0;
                break;
            case Grade.LeansConservative:
            case Grade.ConservativeConditional:
            case Grade.Conservative:
            case Grade.VerifiedConservative:
                returnValue = 1;
                break;
            default:
                returnValue = 0;
                break;
        }

        return returnValue ?? 0;
    }

    /// <summary>
    /// The starting contents come from TranslationFactory; EnglishLanguage and SpanishLanguage
    /// search this list by culture.
    /// </summary>
    public List<BallotMeasureLanguageModel> Languages { get; set; } = TranslationFactory.NewLanguages<BallotMeasureLanguageModel>();

    public BallotMeasureLanguageModel EnglishLanguage
    {
        // Matches CultureInfoK case-insensitively, so every entry needs a non-null culture. With
        // no match, a fresh en-US model is built and returned without being added to Languages, so
        // each such access gives a new object.
        get { return Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureLanguageModel>("en-US"); }
    }

    public BallotMeasureLanguageModel SpanishLanguage
    {
        // Same lookup as EnglishLanguage, but for es-US.
        get { return Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "es-US".ToLower()) ?? TranslationFactory.NewLanguageModel<BallotMeasureLanguageModel>("es-US"); }
    }

    /// <summary>
    /// cultureInfoK must be non-null. Any culture other than es-US, in any letter case, gets
    /// English: "fr-FR" and "EN-us" both read the English row. A null string on the row comes back
    /// as "".
    /// </summary>
    public string BallotLanguageText(string cultureInfoK)
    {
        // set the ballot language text
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.BallotLanguage ?? "";
        }

        return EnglishLanguage?.BallotLanguage ?? "";
    }

    public string WhatItMeansText(string cultureInfoK)
    {
        // set the what it means text
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.WhatItMeans ?? "";
        }

        return EnglishLanguage?.WhatItMeans ?? "";
    }

    /// <summary>
    /// Reads WhatItMeansAccept from the language row; this class has no property of that name of
    /// its own.
    /// </summary>
    public string WhatItMeansAcceptText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.WhatItMeansAccept ?? "";
        }

        return EnglishLanguage?.WhatItMeansAccept ?? "";
    }

    public string WhatItMeansRejectText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.WhatItMeansReject ?? "";
        }

        return EnglishLanguage?.WhatItMeansReject ?? "";
    }

    public string TermForAcceptText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.TermForAccept ?? "";
        }

        return EnglishLanguage?.TermForAccept ?? "";
    }

    public string TermForRejectText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.TermForReject ?? "";
        }

        return EnglishLanguage?.TermForReject ?? "";
    }

    public string AlertText(string cultureInfoK)
    {
        if (cultureInfoK.ToLower() == "es-US".ToLower())
        {
            return SpanishLanguage?.Alert ?? "";
        }

        return EnglishLanguage?.Alert ?? "";
    }
    
    /// <summary>
    /// These four flags are plain settable values; nothing here computes them.
    /// </summary>
    public bool HaveArguments { get; set; }

    public bool HaveEndorsements { get; set; }

    public bool HaveFinancialData { get; set; }

    public bool HaveOtherInformation { get; set; }

    public ElectionModel Election { get; set; }
}
