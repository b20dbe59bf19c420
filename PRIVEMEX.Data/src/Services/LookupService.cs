/*
 * Caches the program's lookup tables in memory and loads each one from the database the first time
 * it is read. Most properties follow one pattern. The getter checks a private backing field, and
 * when that field is null it calls LoadLookup with the matching LookupType. LoadLookup queries one
 * of several database contexts, maps the rows to model types with AutoMapper and stores the result
 * in the field. LoadLookup(null), reached through LoadAll, runs every load step in turn, while the
 * Dict properties and helpers such as AddrTypeTrim, GetOfficeSubstCodes and MatchingCodes build on
 * the cached collections. ResetAll clears many of the fields so that their next read queries
 * again.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using PRIVEMEX.Data.Db._Customization.Contexts;
using IModels = PRIVEMEX.Data.Models.VG;
using DbModels = PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.Context;
using System.Web;
using System.Drawing.Imaging;
using PRIVEMEX.Data.Libs.Extensions;
using static PRIVEMEX.Data.Libs.DbEnums;
using Microsoft.EntityFrameworkCore;
using System.Globalization;

namespace PRIVEMEX.Data.Services;

/// <summary>
/// Each cache field stays null until its getter, a setter, LoadLookup or LoadAll fills it. No
/// lookup is read by the constructor's own code.
/// </summary>
public class LookupService : ILookupService
{
    public const int PanEvalsQuesK = 1;
    public const int LeadershipSurveyK = 1;
    public const int LeadershipSurveyRaceK = 1;

    /// <summary>
    /// Used by LoadLookup to turn each entity set into its model type. A map must be configured
    /// between every entity and model pair named there, because arrays, Lists and Dictionaries of
    /// those pairs are all mapped.
    /// </summary>
    internal readonly IMapper _mapper;
    /// <summary>
    /// In every lazily filled field below, null is the only "not loaded" state. The matching getter
    /// takes null as the signal to call LoadLookup, and a setter that assigns null makes the next
    /// read query again.
    /// </summary>
    private IModels.SingletonModel _singleton;
    private IModels.AccessModel[] _accessModels;
    private IModels.AddrTypeModel[] _addrTypes;
    private IModels.AddrTypeModel[] _addressAddrTypes;
    private IModels.AddrTypeModel[] _emailAddrTypes;
    private IModels.AddrTypeModel[] _phoneAddrTypes;
    private IModels.AgreePanelValueModel[] _agreePanelValues;
    private IModels.CandidateGradeModel[] _candidateGrades;
    private IModels.QuestionnaireAnswerTypeModel[] _questionnaireAnswerTypes;
    private IModels.QuestionnaireCategoryModel[] _questionnaireCategorys;
    private IModels.QuestionnaireControlTypeModel[] _questionnaireControlTypes;
    private IModels.DonorTypeModel[] _donorTypes;
    private IModels.DonorWeightModel[] _donorWeights;
    private IModels.EmailCategoryModel[] _emailCategories;
    private IModels.EmailIfPersonIsModel[] _emailIfPersonIsList;
    private IModels.EmailSendToModel[] _emailSendTos;
    private IModels.EmailSubstitutionCodeModel[] _emailSubstitutionCodes;
    private IModels.EmailSubstitutionTypeModel[] _emailSubstitutionTypes;
    private IModels.EventModel[] _events;
    private IModels.PoliticalOfficeLevelModel[] _politicalOfficeLevels;
    private IModels.PoliticalOfficeTypeModel[] _politicalOfficeTypes;
    private IModels.PoliticalPartyModel[] _politicalPartys;
    private List<string> _pacMarkers;
    private IModels.PartnerTypeModel[] _partnerTypes;
    private IModels.PersonTypeModel[] _persTypes;
    private IModels.USStateModel[] _usStates;
    /// <summary>
    /// _dictUSStates holds only the rows that pass the state filter in LoadLookup, while
    /// _dictAllUSStates holds every state row. Both are keyed by StateK and are filled by separate
    /// load steps.
    /// </summary>
    private Dictionary<string, IModels.USStateModel> _dictUSStates;
    private Dictionary<string, IModels.USStateModel> _dictAllUSStates;
    private Dictionary<string, IModels.USStateElectionDataModel> _dictUSStateElectionData;
    private IModels.BallotMeasureInfoTypeModel[] _ballotMeasureInfoTypes;
    /// <summary>
    /// Filled in the same load step as _ballotMeasureInfoTypes, but kept as its own cache with its
    /// own property.
    /// </summary>
    private Dictionary<int, IModels.BallotMeasureInfoTypeModel> _dictBallotMeasureInfoTypes;
    private IModels.BallotMeasureNoteTypeModel[] _ballotMeasureNoteTypes;
    private IModels.ElectionTypeModel[] _electionTypes;
    /// <summary>
    /// Holds the questions whose QuesK is below QuesT.MinRealQuesK, keyed by QuesK.
    /// </summary>
    private Dictionary<int, IModels.QuestionnaireQuestionModel> _fakeQuestions;
    private IModels.VoteRatingTypeModel[] _voteRatingTypes;
    private IModels.VoteRatingGradeModel[] _voteRatingGrades;
    private IModels.VoteRatingWeightModel[] _voteRatingWeights;
    private IModels.WeightModel[] _weights;
    private IModels.EndorserImportanceModel[] _endorserImportances;
    private IModels.EndorserStatusModel[] _endorserStatuses;
    /// <summary>
    /// Built in code on first read rather than loaded from the database.
    /// </summary>
    private Dictionary<byte, string> _endorsementTypeDictionary;
    /// <summary>
    /// _defaultProfileImageUrl and _defaultProfileImageBase64 are set together by the
    /// DefaultProfile load step. The URL is the base64 text wrapped in a data URI.
    /// </summary>
    private string _defaultProfileImageUrl;
    private string _defaultProfileImageBase64;
    private PRIVEMEX.Data.Models.VgHistory.SubscriberSyncSettingModel _subscriberSyncSettingModel;
    private List<IModels.ElecPublishTypeModel> _electPublishTypes;
    private List<PRIVEMEX.Data.Models.VgLogs.EmailBounceClassificationModel> _emailBounceClassifications;
    private List<PRIVEMEX.Data.Models.VgLogs.EmailEventModel> _emailEvents;
    private List<IModels.PersActiveTypeModel> _persActiveTypes;
    private List<IModels.PersRecordTypeModel> _persRecordTypes;
    private List<IModels.StaffOnboardingStatusModel> _staffOnboardingStatuses;
    private List<IModels.StaffPositionModel> _staffPositions;
    private List<IModels.CandidateTypeModel> _candidateTypes;
    private List<string> _webBots;
    private List<IModels.VotingDistrictSuffixModel> _votingDistrictSuffixModels;
    private List<PRIVEMEX.Data.Models.PFL.HowFoundModel> _howFoundModels;
    private List<IModels.AuthRolePositionOnboardingModel> _authRoleTypeWorkflowLinks;
    private List<IModels.UrlTypeModel> _urlTypeModels;
    private List<IModels.WinnerStatusModel> _winnerStatusModels;
    private List<IModels.CultureInfoModel> _cultureInfos;

    /// <summary>
    /// Holds the first row that SingletonTs returns. If the table has no row, the field can stay
    /// null, and each read then runs LoadLookup again.
    /// </summary>
    public IModels.SingletonModel Singleton
    {
        get
        {
            if (_singleton == null)
            {
                LoadLookup(LookupType.Singleton);
            }
            return _singleton;
        }
        set
        {
            _singleton = value;
        }
    }

    public IModels.AccessModel[] AccessModels
    {
        get
        {
            // An empty table gives an empty array, which is not null, so it is cached like any
            // other result and not queried again.
            if (_accessModels == null)
            {
                LoadLookup(LookupType.AccessModels);
            }
            return _accessModels;
        }
        set
        {
            _accessModels = value;
        }
    }

    /// <summary>
    /// AddressAddrTypes, EmailAddrTypes and PhoneAddrTypes are filtered in memory from this array,
    /// so reading any of them can load this one as well.
    /// </summary>
    public IModels.AddrTypeModel[] AddrTypes
    {
        get
        {
            if (_addrTypes == null)
            {
                LoadLookup(LookupType.AddrTypes);
            }
            return _addrTypes;
        }
        set
        {
            _addrTypes = value;
        }
    }
    /// <summary>
    /// Builds a new dictionary from the cached array on every read, keyed by AddrTypeK, and does
    /// not cache it. ToDictionary throws ArgumentException if two rows share a key. Changes made to
    /// the returned dictionary do not reach _addrTypes.
    /// </summary>
    public Dictionary<string, IModels.AddrTypeModel> DictAddrTypes
    {
        get
        {
            if (_addrTypes == null)
            {
                LoadLookup(LookupType.AddrTypes);
            }
            return _addrTypes.ToDictionary(x => x.AddrTypeK);
        }
    }
    /// <summary>
    /// Indexing throws KeyNotFoundException for a key that is not in AddrTypes. The ?. handles a
    /// null model, and ?? turns a null Text into an empty string. Each call rebuilds DictAddrTypes.
    /// </summary>
    public string AddrTypeName(string addrTypeK) => DictAddrTypes[addrTypeK]?.Text ?? "";
    /// <summary>
    /// Returns the type's name without its category prefix. For example, "Phone - Cell" gives
    /// "Cell": the lowered text starts with "phone - ", and those eight characters are cut off.
    /// </summary>
    public string AddrTypeTrim(string AddrTypeK)
    {
        string sAddrType = AddrTypeName(AddrTypeK);
        // A name that is empty or only whitespace returns an empty string before any prefix is
        // tested.
        if (string.IsNullOrWhiteSpace(sAddrType)) { return ""; }

        // At most one prefix can match, because the four prefixes differ within their first two
        // characters. The loop returns on the first match.
        foreach (string s in new[] { "email - ", "phone - ", "address - ", "e-mail - " })
        {
            // The lowered text is also compared ignoring case under the invariant culture.
            // Substring then cuts the prefix length from the unlowered sAddrType, so the rest
            // keeps its original casing.
            if (sAddrType.ToLower().StartsWith(s, true, CultureInfo.InvariantCulture))
            {
                return sAddrType.Substring(s.Length);
            }
        }
        // Reached only when no prefix matched. The comparison is exact, so a placeholder that
        // differs in case or spacing is returned unchanged.
        if (sAddrType == "(Select)") { return ""; }
        return sAddrType;
    }


    /// <summary>
    /// LoadLookup derives this subset from AddrTypes instead of querying a table. It keeps the "--"
    /// entry, as do the email and phone subsets.
    /// </summary>
    public IModels.AddrTypeModel[] AddressAddrTypes
    {
        get
        {
            if (_addressAddrTypes == null)
            {
                LoadLookup(LookupType.AddressAddrTypes);
            }
            return _addressAddrTypes;
        }
        set
        {
            _addressAddrTypes = value;
        }
    }

    public IModels.AddrTypeModel[] EmailAddrTypes
    {
        get
        {
            if (_emailAddrTypes == null)
            {
                LoadLookup(LookupType.EmailAddrTypes);
            }
            return _emailAddrTypes;
        }
        set
        {
            _emailAddrTypes = value;
        }
    }

    /// <summary>
    /// Holds the AddrTypes whose Text starts with "phone", plus the "--" entry. The filtering is
    /// done in LoadLookup.
    /// </summary>
    public IModels.AddrTypeModel[] PhoneAddrTypes
    {
        get
        {
            if (_phoneAddrTypes == null)
            {
                LoadLookup(LookupType.PhoneAddrTypes);
            }
            return _phoneAddrTypes;
        }
        set
        {
            _phoneAddrTypes = value;
        }
    }

    public IModels.AgreePanelValueModel[] AgreePanelValues
    {
        get
        {
            if (_agreePanelValues == null)
            {
                LoadLookup(LookupType.AgreePanelValues);
            }
            return _agreePanelValues;
        }
        set
        {
            _agreePanelValues = value;
        }
    }
    public IModels.CandidateGradeModel[] CandidateGrades
    {
        get
        {
            if (_candidateGrades == null)
            {
                LoadLookup(LookupType.CandidateGrades);
            }
            return _candidateGrades;
        }
        set
        {
            _candidateGrades = value;
        }
    }

    /// <summary>
    /// Rebuilt from the cached array on every read, keyed by GradeK. A duplicate GradeK makes
    /// ToDictionary throw.
    /// </summary>
    public Dictionary<int, IModels.CandidateGradeModel> DictCandidateGrades
    {
        get
        {
            if (_candidateGrades == null)
            {
                LoadLookup(LookupType.CandidateGrades);
            }
            return _candidateGrades.ToDictionary(x => x.GradeK);
        }
    }

    public IModels.QuestionnaireAnswerTypeModel[] QuestionnaireAnswerTypes
    {
        get
        {
            if (_questionnaireAnswerTypes == null)
            {
                LoadLookup(LookupType.QuestionnaireAnswerTypes);
            }
            return _questionnaireAnswerTypes;
        }
        set
        {
            _questionnaireAnswerTypes = value;
        }
    }

    /// <summary>
    /// Rebuilt on every read, keyed by AnsTypeK. The answer types were loaded with their control
    /// type navigation included.
    /// </summary>
    public Dictionary<int, IModels.QuestionnaireAnswerTypeModel> DictQuestionnaireAnswerTypes
    {
        get
        {
            if (_questionnaireAnswerTypes == null)
            {
                LoadLookup(LookupType.QuestionnaireAnswerTypes);
            }
            return _questionnaireAnswerTypes.ToDictionary(x => x.AnsTypeK);
        }
    }

    public IModels.QuestionnaireCategoryModel[] QuestionnaireCategorys
    {
        get
        {
            if (_questionnaireCategorys == null)
            {
                LoadLookup(LookupType.QuestionnaireCategorys);
            }
            return _questionnaireCategorys;
        }
        set
        {
            _questionnaireCategorys = value;
        }
    }

    public IModels.QuestionnaireControlTypeModel[] QuestionnaireControlTypes
    {
        get
        {
            if (_questionnaireControlTypes == null)
            {
                LoadLookup(LookupType.QuestionnaireControlTypes);
            }
            return _questionnaireControlTypes;
        }
        set
        {
            _questionnaireControlTypes = value;
        }
    }

    public IModels.DonorTypeModel[] DonorTypes
    {
        get
        {
            if (_donorTypes == null)
            {
                LoadLookup(LookupType.DonorTypes);
            }
            return _donorTypes;
        }
        set
        {
            _donorTypes = value;
        }
    }

    /// <summary>
    /// Keyed by the byte DonTypeK and rebuilt from _donorTypes on every read.
    /// </summary>
    public Dictionary<byte, IModels.DonorTypeModel> DictDonorTypes
    {
        get
        {
            if (_donorTypes == null)
            {
                LoadLookup(LookupType.DonorTypes);
            }
            return _donorTypes.ToDictionary(x => x.DonTypeK);
        }
    }

    public IModels.DonorWeightModel[] DonorWeights
    {
        get
        {
            if (_donorWeights == null)
            {
                LoadLookup(LookupType.DonorWeights);
            }
            return _donorWeights;
        }
        set
        {
            _donorWeights = value;
        }
    }

    public IModels.EmailCategoryModel[] EmailCategories
    {
        get
        {
            if (_emailCategories == null)
            {
                LoadLookup(LookupType.EmailCategories);
            }
            return _emailCategories;
        }
        set
        {
            _emailCategories = value;
        }
    }

    public IModels.EmailIfPersonIsModel[] EmailIfPersonIsList
    {
        get
        {
            if (_emailIfPersonIsList == null)
            {
                LoadLookup(LookupType.EmailIfPersonIsList);
            }
            return _emailIfPersonIsList;
        }
        set
        {
            _emailIfPersonIsList = value;
        }
    }

    public IModels.EmailSendToModel[] EmailSendTos
    {
        get
        {
            if (_emailSendTos == null)
            {
                LoadLookup(LookupType.EmailSendTos);
            }
            return _emailSendTos;
        }
        set
        {
            _emailSendTos = value;
        }
    }

    public IModels.EmailSubstitutionCodeModel[] EmailSubstitutionCodes
    {
        get
        {
            if (_emailSubstitutionCodes == null)
            {
                LoadLookup(LookupType.EmailSubstitutionCodes);
            }
            return _emailSubstitutionCodes;
        }
        set
        {
            _emailSubstitutionCodes = value;
        }
    }

    public IModels.EmailSubstitutionTypeModel[] EmailSubstitutionTypes
    {
        get
        {
            if (_emailSubstitutionTypes == null)
            {
                LoadLookup(LookupType.EmailSubstitutionTypes);
            }
            return _emailSubstitutionTypes;
        }
        set
        {
            _emailSubstitutionTypes = value;
        }
    }

    /// <summary>
    /// Finds which office-race substitution codes appear in officeText and returns them without
    /// duplicates, after checking that no other "[[" or "]]" marker is left. For example, with a
    /// code "[[N-th]]" and the text "Seat [[N-th]]", the list gets "[[N]]", the text becomes "Seat
    /// ", and the result is ["[[N]]"]. "Seat [[Q]]" with no matching code throws ArgumentException.
    /// </summary>
    public string[] GetOfficeSubstCodes(string officeText)
    {
        // The enum's SubsType value is turned into a string because TypeK on the code models is
        // compared as text.
        string officeSubsType = EmailSubsType.OfficeRaceSubsCodesNotEmail.SubsType().ToString();
        var lstSubsOffice = new List<string>();
        // Codes are tried in order of their Text. Each match is removed from officeText before the
        // next code is tried, so a later code cannot match text that an earlier one already
        // removed.
        var substCodes = EmailSubstitutionCodes.Where(sc => sc.TypeK == officeSubsType).OrderBy(sc => sc.Text)
            .Select(x => x.CodeK).ToArray();
        foreach (var substCode in substCodes)
        {
            // Both the search and the removal below ignore case.
            if (officeText.IndexOf(substCode, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                // A "-th]]" code is reported in its plain "]]" form. So "[[N-th]]" and "[[N]]"
                // both give one "[[N]]" entry, and the Contains check stops the second one from
                // being added.
                string substCodePlain = substCode.Replace("-th]]", "]]");
                if (!lstSubsOffice.Contains(substCodePlain))
                {
                    lstSubsOffice.Add(substCodePlain);
                }
                // Removing every occurrence of a known code leaves only unmatched markers in
                // officeText for the check that follows.
                officeText = officeText.Replace(substCode, "", StringComparison.CurrentCultureIgnoreCase);
            }
        }
        // Any "[[" or "]]" still present belongs to no known office code. The message quotes
        // officeText from that marker to its end.
        int idxErrCode = officeText.IndexOfAny(new[] { "[[", "]]" });
        if (idxErrCode >= 0)
        {
            string msg = $"Invalid Substitution Code starting at '{officeText.Substring(idxErrCode)}'";
            throw new ArgumentException(msg);
        }
        // Text with no codes and no markers gives an empty array, and the result follows the code
        // order used above.
        return lstSubsOffice.ToArray();
    }

    public IModels.EventModel[] Events
    {
        get
        {
            if (_events == null)
            {
                LoadLookup(LookupType.Events);
            }
            return _events;
        }
        set
        {
            _events = value;
        }
    }


    public IModels.PoliticalOfficeLevelModel[] PoliticalOfficeLevels
    {
        get
        {
            if (_politicalOfficeLevels == null)
            {
                LoadLookup(LookupType.PoliticalOfficeLevels);
            }
            return _politicalOfficeLevels;
        }
        set
        {
            _politicalOfficeLevels = value;
        }
    }
    /// <summary>
    /// Keyed by OfficeLevelK and rebuilt on every read. The levels were loaded with their
    /// translations included.
    /// </summary>
    public Dictionary<int, IModels.PoliticalOfficeLevelModel> DictPoliticalOfficeLevels
    {
        get
        {
            if (_politicalOfficeLevels == null)
            {
                LoadLookup(LookupType.PoliticalOfficeLevels);
            }
            return _politicalOfficeLevels.ToDictionary(x => x.OfficeLevelK);
        }
    }


    public IModels.PoliticalOfficeTypeModel[] PoliticalOfficeTypes
    {
        get
        {
            if (_politicalOfficeTypes == null)
            {
                LoadLookup(LookupType.PoliticalOfficeTypes);
            }
            return _politicalOfficeTypes;
        }
        set
        {
            _politicalOfficeTypes = value;
        }
    }

    /// <summary>
    /// Cached in order of party Text, not of PartyK.
    /// </summary>
    public IModels.PoliticalPartyModel[] PoliticalPartys
    {
        get
        {
            if (_politicalPartys == null)
            {
                LoadLookup(LookupType.PoliticalPartys);
            }
            return _politicalPartys;
        }
        set
        {
            _politicalPartys = value;
        }
    }

    /// <summary>
    /// Keyed by PartyK and rebuilt on every read from _politicalPartys.
    /// </summary>
    public Dictionary<string, IModels.PoliticalPartyModel> DictPoliticalPartys
    {
        get
        {
            if (_politicalPartys == null)
            {
                LoadLookup(LookupType.PoliticalPartys);
            }
            return _politicalPartys.ToDictionary(x => x.PartyK);
        }
    }


    /// <summary>
    /// There is no setter and ResetAll does not clear _pacMarkers, so once loaded the list stays
    /// for the life of the instance.
    /// </summary>
    public List<string> PacMarkers
    {
        get
        {
            if (_pacMarkers == null)
            {
                LoadLookup(LookupType.PacMarkers);
            }
            return _pacMarkers;
        }
    }

    /// <summary>
    /// Holds only rows whose PartnerTypeK is greater than zero, as filtered in LoadLookup.
    /// </summary>
    public IModels.PartnerTypeModel[] PartnerTypes
    {
        get
        {
            if (_partnerTypes == null)
            {
                LoadLookup(LookupType.PartnerTypes);
            }
            return _partnerTypes;
        }
        set
        {
            _partnerTypes = value;
        }
    }

    public IModels.PersonTypeModel[] PersTypes
    {
        get
        {
            if (_persTypes == null)
            {
                LoadLookup(LookupType.PersTypes);
            }
            return _persTypes;
        }
        set
        {
            _persTypes = value;
        }
    }

    /// <summary>
    /// Holds only the rows kept by the FIPS and DC filter in LoadLookup, ordered by Text.
    /// </summary>
    public IModels.USStateModel[] USStates
    {
        get
        {
            if (_usStates == null)
            {
                LoadLookup(LookupType.USStates);
            }
            return _usStates;
        }
        set
        {
            _usStates = value;
        }
    }
    /// <summary>
    /// State dictionary excluding DC and territories
    /// Indexed by value of State.StateK
    /// </summary>
    public Dictionary<string, IModels.USStateModel> DictUSStates
    {
        get
        {
            if (_dictUSStates == null)
            {
                LoadLookup(LookupType.DictUSStates);
            }
            return _dictUSStates;
        }
        set
        {
            _dictUSStates = value;
        }
    }
    /// <summary>
    /// Full U.S. state dictionary including DC and territories
    /// </summary>
    public Dictionary<string, IModels.USStateModel> DictAllUSStates
    {
        get
        {
            if (_dictAllUSStates == null)
            {
                LoadLookup(LookupType.DictAllUSStates);
            }
            return _dictAllUSStates;
        }
        set
        {
            _dictAllUSStates = value;
        }
    }
    /// <summary>
    /// Keyed by StateK. Each entry was loaded with its StateElectionDataLs translations.
    /// </summary>
    public Dictionary<string, IModels.USStateElectionDataModel> DictUSStateElectionData
    {
        get
        {
            if (_dictUSStateElectionData == null)
            {
                LoadLookup(LookupType.DictUSStateElectionData);
            }
            return _dictUSStateElectionData;
        }
        set
        {
            _dictUSStateElectionData = value;
        }
    }

    /// <summary>
    /// This array and DictBallotMeasureInfoType come from the same BallotMeasureTypes load step.
    /// Reading either one on a fresh instance fills both.
    /// </summary>
    public IModels.BallotMeasureInfoTypeModel[] BallotMeasureInfoTypes
    {
        get
        {
            if (_ballotMeasureInfoTypes == null)
            {
                LoadLookup(LookupType.BallotMeasureTypes);
            }
            return _ballotMeasureInfoTypes;
        }
        set { _ballotMeasureInfoTypes = value; }
    }
    /// <summary>
    /// Unlike most Dict properties, this one is cached rather than rebuilt. ResetAll nulls
    /// BallotMeasureInfoTypes but not this field, so this getter keeps returning the dictionary it
    /// already holds.
    /// </summary>
    public Dictionary<int, IModels.BallotMeasureInfoTypeModel> DictBallotMeasureInfoType
    {
        get
        {
            if (_dictBallotMeasureInfoTypes == null)
            {
                LoadLookup(LookupType.BallotMeasureTypes);
            }
            return _dictBallotMeasureInfoTypes;
        }
        set { _dictBallotMeasureInfoTypes = value; }
    }

    public IModels.BallotMeasureNoteTypeModel[] BallotMeasureNoteTypes
    {
        get
        {
            if (_ballotMeasureNoteTypes == null)
            {
                LoadLookup(LookupType.BallotMeasureNoteTypes);
            }
            return _ballotMeasureNoteTypes;
        }
        set
        {
            _ballotMeasureNoteTypes = value;
        }
    }

    /// <summary>
    /// Keyed by BallotMeasureNoteTypeK and rebuilt from the cached array on every read.
    /// </summary>
    public Dictionary<int, IModels.BallotMeasureNoteTypeModel> DictBallotMeasureNoteTypes
    {
        get
        {
            if (_ballotMeasureNoteTypes == null)
            {
                LoadLookup(LookupType.BallotMeasureNoteTypes);
            }
            return _ballotMeasureNoteTypes.ToDictionary(x => x.BallotMeasureNoteTypeK);
        }
    }

    public IModels.ElectionTypeModel[] ElectionTypes
    {
        get
        {
            if (_electionTypes == null)
            {
                LoadLookup(LookupType.ElectionTypes);
            }
            return _electionTypes;
        }
        set
        {
            _electionTypes = value;
        }
    }

    /// <summary>
    /// The questions are keyed by QuesK and include their translations, answer type and control
    /// type, so callers can treat them like loaded questions.
    /// </summary>
    public Dictionary<int, IModels.QuestionnaireQuestionModel> DictFakeQuestions
    {
        get
        {
            if (_fakeQuestions == null)
            {
                LoadLookup(LookupType.FakeQuestions);
            }
            return _fakeQuestions;
        }
        set
        {
            _fakeQuestions = value;
        }
    }

    public IModels.VoteRatingTypeModel[] VoteRatingTypes
    {
        get
        {
            if (_voteRatingTypes == null)
            {
                LoadLookup(LookupType.VoteRatingTypes);
            }
            return _voteRatingTypes;
        }
        set
        {
            _voteRatingTypes = value;
        }
    }

    /// <summary>
    /// There is no setter and ResetAll does not clear this field, so the grades stay loaded once
    /// read.
    /// </summary>
    public IModels.VoteRatingGradeModel[] VoteRatingGrades
    {
        get
        {
            if (_voteRatingGrades == null)
            {
                LoadLookup(LookupType.VoteRatingGrades);
            }
            return _voteRatingGrades;
        }
    }

    /// <summary>
    /// Keyed by Text rather than by a key column, so two grades with the same Text make
    /// ToDictionary throw.
    /// </summary>
    public Dictionary<string, IModels.VoteRatingGradeModel> DictVoteRatingGrades
    {
        get
        {
            if (_voteRatingGrades == null)
            {
                LoadLookup(LookupType.VoteRatingGrades);
            }
            return _voteRatingGrades.ToDictionary(x => x.Text);
        }
    }

    public IModels.VoteRatingWeightModel[] VoteRatingWeights
    {
        get
        {
            if (_voteRatingWeights == null)
            {
                LoadLookup(LookupType.VoteRatingWeights);
            }
            return _voteRatingWeights;
        }
        set
        {
            _voteRatingWeights = value;
        }
    }

    /// <summary>
    /// Keyed by WeightK and rebuilt on every read. The cached array itself is ordered by Seq.
    /// </summary>
    public Dictionary<int, IModels.VoteRatingWeightModel> DictVoteRatingWeights
    {
        get
        {
            if (_voteRatingWeights == null)
            {
                LoadLookup(LookupType.VoteRatingWeights);
            }
            return _voteRatingWeights.ToDictionary(x => x.WeightK);
        }
    }

    public IModels.WeightModel[] Weights
    {
        get
        {
            if (_weights == null)
            {
                LoadLookup(LookupType.Weights);
            }
            return _weights;
        }
        set
        {
            _weights = value;
        }
    }

    public IModels.EndorserImportanceModel[] EndorserImportances
    {
        get
        {
            if (_endorserImportances == null)
            {
                LoadLookup(LookupType.EndorserImportances);
            }
            return _endorserImportances;
        }
        set
        {
            _endorserImportances = value;
        }
    }

    /// <summary>
    /// Keyed by ImportanceK and rebuilt from the cached array on every read.
    /// </summary>
    public Dictionary<int, IModels.EndorserImportanceModel> DictEndorserImportances
    {
        get
        {
            if (_endorserImportances == null)
            {
                LoadLookup(LookupType.EndorserImportances);
            }
            return _endorserImportances.ToDictionary(x => x.ImportanceK);
        }
    }

    public IModels.EndorserStatusModel[] EndorserStatuses
    {
        get
        {
            if (_endorserStatuses == null)
            {
                LoadLookup(LookupType.EndorserStatuses);
            }
            return _endorserStatuses;
        }
        set
        {
            _endorserStatuses = value;
        }
    }

    /// <summary>
    /// Keyed by EndorserStatusK. The explicit generic arguments give the same result as the other
    /// ToDictionary calls.
    /// </summary>
    public Dictionary<int, IModels.EndorserStatusModel> DictEndorserStatuses
    {
        get
        {
            if (_endorserStatuses == null)
            {
                LoadLookup(LookupType.EndorserStatuses);
            }
            return _endorserStatuses.ToDictionary<IModels.EndorserStatusModel, int>(x => x.EndorserStatusK);
        }
    }

    /// <summary>
    /// Filled once with four fixed entries and then reused. DictEndorsementType[2] is "Yes, Show
    /// Disclaimer", and indexing with any byte other than 0 to 3 throws KeyNotFoundException.
    /// </summary>
    public Dictionary<byte, string> DictEndorsementType
    {
        get
        {
            if (_endorsementTypeDictionary == null)
            {
                _endorsementTypeDictionary = new Dictionary<byte, string>
                {
                    { 0, "No" },
                    { 1, "Yes" },
                    { 2, "Yes, Show Disclaimer" },
                    { 3, "Withdrawn" },
                };
            }
            return _endorsementTypeDictionary;
        }
    }

    /// <summary>
    /// A null, empty or whitespace-only URL counts as not loaded, so a load that leaves it blank is
    /// retried on every read.
    /// </summary>
    public string DefaultProfileImageUrl
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_defaultProfileImageUrl))
            {
                LoadLookup(LookupType.DefaultProfile);
            }
            return _defaultProfileImageUrl;
        }
    }

    /// <summary>
    /// Tests the URL field, not the base64 field, to decide whether to load. This works because the
    /// DefaultProfile step sets both fields together.
    /// </summary>
    public string DefaultProfileImageBase64
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_defaultProfileImageUrl))
            {
                LoadLookup(LookupType.DefaultProfile);
            }
            return _defaultProfileImageBase64;
        }
    }

    /// <summary>
    /// Loaded from the history context rather than the main one. It is the first row
    /// SubscriberSyncSettingTs returns.
    /// </summary>
    public PRIVEMEX.Data.Models.VgHistory.SubscriberSyncSettingModel SubscriberSyncSettings
    {
        get
        {
            if (_subscriberSyncSettingModel == null)
            {
                LoadLookup(LookupType.SubscriberSyncSettings);
            }
            return _subscriberSyncSettingModel;
        }
    }

    public List<IModels.ElecPublishTypeModel> ElecPublishTypes
    {
        get
        {
            if (_electPublishTypes == null)
            {
                LoadLookup(LookupType.ElecPublishTypes);
            }
            return _electPublishTypes;
        }
    }

    /// <summary>
    /// Loaded from the logs context, like EmailEvents below.
    /// </summary>
    public List<PRIVEMEX.Data.Models.VgLogs.EmailBounceClassificationModel> EmailBounceClassifications
    {
        get
        {
            if (_emailBounceClassifications == null)
            {
                LoadLookup(LookupType.EmailBounceClassifications);
            }
            return _emailBounceClassifications;
        }
    }

    public List<PRIVEMEX.Data.Models.VgLogs.EmailEventModel> EmailEvents
    {
        get
        {
            if (_emailEvents == null)
            {
                LoadLookup(LookupType.EmailEvents);
            }
            return _emailEvents;
        }
    }

    public List<IModels.PersActiveTypeModel> PersActiveTypes
    {
        get
        {
            if (_persActiveTypes == null)
            {
                LoadLookup(LookupType.PersActiveType);
            }
            return _persActiveTypes;
        }
    }

    public List<IModels.PersRecordTypeModel> PersRecordTypes
    {
        get
        {
            if (_persRecordTypes == null)
            {
                LoadLookup(LookupType.PersRecordType);
            }
            return _persRecordTypes;
        }
    }

    public List<IModels.StaffOnboardingStatusModel> StaffOnboardingStatuses
    {
        get
        {
            if (_staffOnboardingStatuses == null)
            {
                LoadLookup(LookupType.StaffOnboardingStatus);
            }
            return _staffOnboardingStatuses;
        }
    }

    public List<IModels.StaffPositionModel> StaffPositions
    {
        get
        {
            if (_staffPositions == null)
            {
                LoadLookup(LookupType.StaffPosition);
            }
            return _staffPositions;
        }
    }

    public List<IModels.CandidateTypeModel> CandidateTypes
    {
        get
        {
            if (_candidateTypes == null)
            {
                LoadLookup(LookupType.CandidateType);
            }
            return _candidateTypes;
        }
    }

    /// <summary>
    /// Holds only the BrowserMoniker strings of the WebBotTs rows, read from the history context.
    /// </summary>
    public List<string> WebBots
    {
        get
        {
            if (_webBots == null)
            {
                LoadLookup(LookupType.WebBot);
            }
            return _webBots;
        }
    }

    public List<IModels.VotingDistrictSuffixModel> VotingDistrictSuffixs
    {
        get
        {
            if (_votingDistrictSuffixModels == null)
            {
                LoadLookup(LookupType.VotingDistrictSuffixs);
            }
            return _votingDistrictSuffixModels;
        }
    }

    /// <summary>
    /// Loaded from the PFL context and ordered by Text.
    /// </summary>
    public List<PRIVEMEX.Data.Models.PFL.HowFoundModel> HowFounds
    {
        get
        {
            if (_howFoundModels == null)
            {
                LoadLookup(LookupType.HowFounds);
            }
            return _howFoundModels;
        }
    }

    /// <summary>
    /// Each link was loaded with its authorization role, staff position and onboarding status
    /// navigations included.
    /// </summary>
    public List<IModels.AuthRolePositionOnboardingModel> AuthRoleTypeWorkflowLinks
    {
        get
        {
            if (_authRoleTypeWorkflowLinks == null)
            {
                LoadLookup(LookupType.AuthRoleTypeWorkflowLinks);
            }
            return _authRoleTypeWorkflowLinks;
        }
    }

    public List<IModels.UrlTypeModel> UrlTypes
    {
        get
        {
            if (_urlTypeModels == null)
            {
                LoadLookup(LookupType.UrlTypes);
            }
            return _urlTypeModels;
        }
    }

    public List<IModels.WinnerStatusModel> WinnerStatuses
    {
        get
        {
            if (_winnerStatusModels == null)
            {
                LoadLookup(Services.LookupType.WinnerStatus);
            }
            return _winnerStatusModels;
        }
    }

    public List<IModels.CultureInfoModel> CultureInfos
    {
        get
        {
            if (_cultureInfos == null)
            {
                LoadLookup(Services.LookupType.CultureInfo);
            }
            return _cultureInfos;
        }
    }

    /// <summary>
    /// Stores the mapper and then passes this instance to LookupStatic.Configure. Every cache field
    /// starts out null.
    /// </summary>
    public LookupService(IMapper mapper)
    {
        _mapper = mapper;
        LookupStatic.Configure(this);
    }

    /// <summary>
    /// Clears the listed caches through their setters or fields, so each is reloaded on its next
    /// read. VoteRatingGrades, PacMarkers, the ballot-measure dictionary, the default profile
    /// image, person active and record types, staff onboarding statuses and positions, candidate
    /// types, web bots, voting district suffixes, how-found entries, auth-role links and winner
    /// statuses are not listed and keep what they hold.
    /// </summary>
    public void ResetAll()
    {
        Singleton = null;
        AccessModels = null;
        AddrTypes = null;
        AddressAddrTypes = null;
        EmailAddrTypes = null;
        PhoneAddrTypes = null;
        AgreePanelValues = null;
        QuestionnaireAnswerTypes = null;
        QuestionnaireCategorys = null;
        QuestionnaireControlTypes = null;
        DonorTypes = null;
        DonorWeights = null;
        EmailCategories = null;
        EmailIfPersonIsList = null;
        EmailSendTos = null;
        EmailSubstitutionCodes = null;
        EmailSubstitutionTypes = null;
        Events = null;
        CandidateGrades = null;
        PoliticalOfficeLevels = null;
        PersTypes = null;
        PoliticalOfficeTypes = null;
        PoliticalPartys = null;
        PartnerTypes = null;
        USStates = null;
        DictUSStates = null;
        DictAllUSStates = null;
        DictUSStateElectionData = null;
        ElectionTypes = null;
        BallotMeasureInfoTypes = null;
        BallotMeasureNoteTypes = null;
        DictFakeQuestions = null;
        VoteRatingTypes = null;
        VoteRatingWeights = null;
        Weights = null;
        EndorserImportances = null;
        EndorserStatuses = null;
        _subscriberSyncSettingModel = null;
        _electPublishTypes = null;
        _emailBounceClassifications = null;
        _emailEvents = null;
        _urlTypeModels = null;
        _cultureInfos = null;
    }

    /// <summary>
    /// Loads the lookup that type names, or every lookup in turn when type is null. Each block
    /// tests for its own type or null. For a named type it returns right after storing, so one call
    /// fills one cache, or two for BallotMeasureTypes. All five contexts are opened on every call,
    /// whichever one the block uses, and are disposed when the method ends. Rows are read without
    /// tracking and mapped into models before that.
    /// </summary>
    public void LoadLookup(LookupType? type)
    {
        using var dbContext = DbContextFactory.NewContext<VGContext>(300);
        using var finalContext = DbContextFactory.NewContext<VgFinalContext>(300);
        using var historyContext = DbContextFactory.NewContext<VgHistoryContext>(300);
        using var logContext = DbContextFactory.NewContext<VgLogsContext>(300);
        using var pflContext = DbContextFactory.NewContext<PFLContext>(300);
        // With type null the blocks run in this order. AddrTypes must come before the three
        // subsets that filter it in memory.
        if (type == LookupType.Singleton || type == null)
        {
            // With no OrderBy, which row FirstOrDefault returns is up to the database if
            // SingletonTs holds more than one.
            var singletonDB = dbContext.SingletonTs.AsNoTracking().FirstOrDefault();
            _singleton = _mapper.Map<DbModels.SingletonT, IModels.SingletonModel>(singletonDB);
            if (type != null) return;
        }
        if (type == LookupType.AccessModels || type == null)
        {
            var accessModels = dbContext.AccessNs.OrderBy(a => a.AccessK).AsNoTracking().ToArray();
            _accessModels = _mapper.Map<DbModels.AccessN[], IModels.AccessModel[]>(accessModels);
            if (type != null) return;
        }
        if (type == LookupType.AddrTypes || type == null)
        {
            var addrTypes = dbContext.AddrTypeNs.OrderBy(a => a.AddrTypeK).AsNoTracking().ToArray();
            _addrTypes = _mapper.Map<DbModels.AddrTypeN[], IModels.AddrTypeModel[]>(addrTypes);
            if (type != null) return;
        }
        //AddressAddrTypes
        if (type == LookupType.AddressAddrTypes || type == null)
        {
            // Keeps the types whose lowered Text starts with "address", plus the "--" entry. When
            // this block is reached for a named load with AddrTypes not yet cached, the AddrTypes
            // getter runs a nested LoadLookup that opens its own contexts. With type null the
            // field was already filled above.
            _addressAddrTypes = AddrTypes.Where(a => a.Text.ToLower().StartsWith("address") || a.AddrTypeK.Equals("--")).ToArray();
            if (type != null) return;
        }
        //EmailAddrTypes
        if (type == LookupType.EmailAddrTypes || type == null)
        {
            // Both the "e-mail" and "email" spellings count as email types. Every Text is lowered,
            // so each AddrType is expected to have a non-null Text.
            _emailAddrTypes = AddrTypes.Where(a => a.Text.ToLower().StartsWith("e-mail") || a.Text.ToLower().StartsWith("email") ||
            a.AddrTypeK.Equals("--")).ToArray();
            if (type != null) return;
        }
        //PhoneAddrTypes
        if (type == LookupType.PhoneAddrTypes || type == null)
        {
            // Same test as the address subset, with the prefix "phone".
            _phoneAddrTypes = AddrTypes.Where(a => a.Text.ToLower().StartsWith("phone") || a.AddrTypeK.Equals("--")).ToArray();
            if (type != null) return;
        }
        if (type == LookupType.AgreePanelValues || type == null)
        {
            var agreePanelValues = dbContext.AgreePanValsNs.OrderBy(a => a.Value).AsNoTracking().ToArray();
            _agreePanelValues = _mapper.Map<DbModels.AgreePanValsN[], IModels.AgreePanelValueModel[]>(agreePanelValues);
            if (type != null) return;
        }
        if (type == LookupType.QuestionnaireAnswerTypes || type == null)
        {
            // The control type navigation is included so that the mapped answer types carry their
            // control type.
            var ansTypeNTs = dbContext.AnsTypeNTs.Include(x => x.ControlTypeKNavigation).AsNoTracking().ToArray();
            _questionnaireAnswerTypes =
                _mapper.Map<DbModels.AnsTypeNT[], IModels.QuestionnaireAnswerTypeModel[]>(ansTypeNTs);
            if (type != null) return;
        }
        if (type == LookupType.QuestionnaireCategorys || type == null)
        {
            // Categories are loaded with their CategoryLs rows and those rows' translation data.
            var categorys = dbContext.CategoryNs.Include(x => x.CategoryLs).ThenInclude(x => x.TranslationDataT).AsNoTracking().ToArray();
            _questionnaireCategorys = _mapper.Map<DbModels.CategoryN[], IModels.QuestionnaireCategoryModel[]>(categorys);
            if (type != null) return;
        }
        if (type == LookupType.QuestionnaireControlTypes || type == null)
        {
            // Select(c => c) leaves the rows as they are. With no OrderBy, the array order is
            // whatever the database returns.
            var controlTypes = dbContext.ControlTypeNs.Select(c => c).AsNoTracking().ToArray();
            _questionnaireControlTypes = _mapper.Map<DbModels.ControlTypeN[], IModels.QuestionnaireControlTypeModel[]>(
                controlTypes);
            if (type != null) return;
        }
        if (type == LookupType.DonorTypes || type == null)
        {
            var donTypes = dbContext.DonTypeNs.Select(d => d).AsNoTracking().ToArray();
            _donorTypes = _mapper.Map<DbModels.DonTypeN[], IModels.DonorTypeModel[]>(donTypes);
            if (type != null) return;
        }
        if (type == LookupType.DonorWeights || type == null)
        {
            var donWeights = dbContext.DonWeightNs.Select(d => d).AsNoTracking().ToArray();
            _donorWeights = _mapper.Map<DbModels.DonWeightN[], IModels.DonorWeightModel[]>(donWeights);
            if (type != null) return;
        }
        if (type == LookupType.EmailCategories || type == null)
        {
            // Ordered by the Sort column rather than by key.
            var emailCats = dbContext.EmailCatNs.OrderBy(e => e.Sort).AsNoTracking().ToArray();
            _emailCategories = _mapper.Map<DbModels.EmailCatN[], IModels.EmailCategoryModel[]>(emailCats);
            if (type != null) return;
        }
        if (type == LookupType.EmailIfPersonIsList || type == null)
        {
            var emailIfPersonIs = dbContext.EmailIfPersIsNs.Select(e => e).AsNoTracking().ToArray();
            _emailIfPersonIsList =
                _mapper.Map<DbModels.EmailIfPersIsN[], IModels.EmailIfPersonIsModel[]>(emailIfPersonIs);
            if (type != null) return;
        }
        if (type == LookupType.EmailSendTos || type == null)
        {
            var emailSendTos = dbContext.EmailSendToNs.Select(e => e).AsNoTracking().ToArray();
            _emailSendTos = _mapper.Map<DbModels.EmailSendToN[], IModels.EmailSendToModel[]>(emailSendTos);
            if (type != null) return;
        }
        if (type == LookupType.EmailSubstitutionCodes || type == null)
        {
            // Loaded with each code's type navigation and ordered by CodeK. GetOfficeSubstCodes
            // reorders its subset by Text.
            var emailSubsCodes = dbContext.EmailSubsCodeNs.Include(e => e.TypeKNavigation).OrderBy(e => e.CodeK)
                .AsNoTracking().ToArray();
            _emailSubstitutionCodes =
                _mapper.Map<DbModels.EmailSubsCodeN[], IModels.EmailSubstitutionCodeModel[]>(emailSubsCodes);
            if (type != null) return;
        }
        if (type == LookupType.EmailSubstitutionTypes || type == null)
        {
            var emailSubsTypes = dbContext.EmailSubsTypeNs.OrderBy(e => e.TypeK).AsNoTracking().ToArray();
            _emailSubstitutionTypes =
                _mapper.Map<DbModels.EmailSubsTypeN[], IModels.EmailSubstitutionTypeModel[]>(emailSubsTypes);
            if (type != null) return;
        }
        if (type == LookupType.Events || type == null)
        {
            var events = dbContext.EventNs.OrderBy(c => c.EventK).AsNoTracking().ToArray();
            _events = _mapper.Map<DbModels.EventN[], IModels.EventModel[]>(events);
            if (type != null) return;
        }
        if (type == LookupType.CandidateGrades || type == null)
        {
            // Each GradeCanLs row has four separate translation navigations included, so the
            // mapper gets all of them.
            var candidateGrades = dbContext.GradeCanNs.Select(g => g)
                .Include(g => g.GradeCanLs).ThenInclude(x => x.TranslationDataT)
                .Include(g => g.GradeCanLs).ThenInclude(x => x.TranslationDataT1)
                .Include(g => g.GradeCanLs).ThenInclude(x => x.TranslationDataT2)
                .Include(g => g.GradeCanLs).ThenInclude(x => x.TranslationDataTNavigation)
                .AsNoTracking().ToArray();
            _candidateGrades = _mapper.Map<DbModels.GradeCanN[], IModels.CandidateGradeModel[]>(candidateGrades);
            if (type != null) return;
        }
        if (type == LookupType.PoliticalOfficeLevels || type == null)
        {
            var politicalOfficeLevels = dbContext.OfficeLevelNs.OrderBy(ol => ol.OfficeLevelK)
                .Include(x => x.OfficeLevelLs).ThenInclude(x => x.TranslationDataT)
                .AsNoTracking().ToArray();
            _politicalOfficeLevels =
                _mapper.Map<DbModels.OfficeLevelN[], IModels.PoliticalOfficeLevelModel[]>(politicalOfficeLevels);
            if (type != null) return;
        }
        if (type == LookupType.PoliticalOfficeTypes || type == null)
        {
            var politicalOfficeTypes = dbContext.OfficeTypeNs.OrderBy(ot => ot.OfficeTypeK).AsNoTracking().ToArray();
            _politicalOfficeTypes =
                _mapper.Map<DbModels.OfficeTypeN[], IModels.PoliticalOfficeTypeModel[]>(politicalOfficeTypes);
            if (type != null) return;
        }
        if (type == LookupType.PoliticalPartys || type == null)
        {
            // Ordered by Text, so DictPoliticalPartys is built from an array sorted by name.
            var politicalPartys = dbContext.PartyNs.OrderBy(p => p.Text).AsNoTracking().ToArray();
            _politicalPartys = _mapper.Map<DbModels.PartyN[], IModels.PoliticalPartyModel[]>(politicalPartys);
            if (type != null) return;
        }
        if (type == LookupType.PartnerTypes || type == null)
        {
            // Rows with a PartnerTypeK of zero or less are left out of the cache.
            var partnerTypes = dbContext.PartnerTypeNs.Where(x => x.PartnerTypeK > 0).AsNoTracking().ToArray();
            _partnerTypes = _mapper.Map<DbModels.PartnerTypeN[], IModels.PartnerTypeModel[]>(partnerTypes);
            if (type != null) return;
        }
        if (type == LookupType.PersTypes || type == null)
        {
            var persTypes = dbContext.PersTypeNs.OrderBy(p => p.PersTypeK).AsNoTracking().ToArray();
            _persTypes = _mapper.Map<DbModels.PersTypeN[], IModels.PersonTypeModel[]>(persTypes);
            if (type != null) return;
        }
        if (type == LookupType.USStates || type == null)
        {
            // Keeps rows with FipsCode from 1 to 59 and drops "DC" by key. Under FIPS state
            // numbering, codes below 60 cover the states and DC. The & operators sit inside the
            // query expression that EF Core translates.
            var states = dbContext.StateNTs.Where(s => 0 < s.FipsCode & s.FipsCode < 60 & s.StateK != "DC")
                .OrderBy(s => s.Text).AsNoTracking().ToArray();
            _usStates = _mapper.Map<DbModels.StateNT[], IModels.USStateModel[]>(states);
            if (type != null) return;
        }
        if (type == LookupType.DictUSStates || type == null)
        {
            // Same filter as USStates, but the result is keyed by StateK. ToDictionary throws if
            // two kept rows share a StateK.
            var dictStates = dbContext.StateNTs.Where(s => 0 < s.FipsCode & s.FipsCode < 60 & s.StateK != "DC")
                .OrderBy(s => s.Text).AsNoTracking().ToDictionary(s => s.StateK);
            _dictUSStates = _mapper.Map<Dictionary<string, DbModels.StateNT>, Dictionary<string, IModels.USStateModel>>(
                dictStates);
            if (type != null) return;
        }
        if (type == LookupType.DictAllUSStates || type == null)
        {
            // No filter here, so DC and every other state row are included, keyed by StateK.
            var dictAllStates = dbContext.StateNTs.OrderBy(s => s.Text).AsNoTracking().ToDictionary(s => s.StateK);
            _dictAllUSStates =
                _mapper.Map<Dictionary<string, DbModels.StateNT>, Dictionary<string, IModels.USStateModel>>(
                    dictAllStates);
            if (type != null) return;
        }
        if (type == LookupType.DictUSStateElectionData || type == null)
        {
            // Election data is keyed by StateK and includes its StateElectionDataLs rows with
            // their translations.
            var stateElectionData = dbContext.StateElectionDataTs.Select(s => s)
                .Include(x => x.StateElectionDataLs)
                .ThenInclude(x => x.TranslationDataT)
                .AsNoTracking().ToDictionary(s => s.StateK);
            _dictUSStateElectionData =
                _mapper.Map<Dictionary<string, DbModels.StateElectionDataT>,
                    Dictionary<string, IModels.USStateElectionDataModel>>(stateElectionData);
            if (type != null) return;
        }
        if (type == LookupType.BallotMeasureTypes || type == null)
        {
            var ballotMeasureInfoTypes = dbContext.BallotMeasureInfoTypeNs.OrderBy(s => s.Seq)
                .Include(x => x.BallotMeasureInfoTypeLs)
                .ThenInclude(x => x.TranslationDataT)
                .AsNoTracking().ToArray();
            _ballotMeasureInfoTypes =
                _mapper.Map<DbModels.BallotMeasureInfoTypeN[], IModels.BallotMeasureInfoTypeModel[]>(
                    ballotMeasureInfoTypes);

            // Built by a second, identical query rather than from the array above, and keyed by
            // BallotMeasureInfoTypeK.
            var ballotMeasureInfoTypesDict = dbContext.BallotMeasureInfoTypeNs
                .OrderBy(s => s.Seq)
                .Include(x => x.BallotMeasureInfoTypeLs)
                .ThenInclude(x => x.TranslationDataT)
                .AsNoTracking()
                .ToDictionary(s => s.BallotMeasureInfoTypeK);
            _dictBallotMeasureInfoTypes =
                _mapper.Map<Dictionary<int, DbModels.BallotMeasureInfoTypeN>,
                    Dictionary<int, IModels.BallotMeasureInfoTypeModel>>(ballotMeasureInfoTypesDict);
            if (type != null) return;
        }
        if (type == LookupType.BallotMeasureNoteTypes || type == null)
        {
            var ballotMeasureNoteTypes = dbContext.BallotMeasureNoteTypeNs.OrderBy(s => s.BallotMeasureNoteTypeK).AsNoTracking().ToArray();
            _ballotMeasureNoteTypes =
                _mapper.Map<DbModels.BallotMeasureNoteTypeN[], IModels.BallotMeasureNoteTypeModel[]>(ballotMeasureNoteTypes);
            if (type != null) return;
        }
        if (type == LookupType.ElectionTypes || type == null)
        {
            var electionTypes = dbContext.ElecTypeNs.OrderBy(s => s.Seq).AsNoTracking().ToArray();
            _electionTypes = _mapper.Map<DbModels.ElecTypeN[], IModels.ElectionTypeModel[]>(electionTypes);
            if (type != null) return;
        }
        if (type == LookupType.FakeQuestions || type == null)
        {
            // Only questions keyed below QuesT.MinRealQuesK are taken. Their translations and
            // their answer and control types are included for mapping.
            var fakeQuestions = dbContext.QuesTs.Where(x => x.QuesK < (int)QuesT.MinRealQuesK)
                .Include(x => x.QuesLs).ThenInclude(x => x.TranslationDataTNavigation)
                .Include(x => x.AnsTypeKNavigation).ThenInclude(x => x.ControlTypeKNavigation)
                .AsNoTracking().ToDictionary(x => x.QuesK);
            _fakeQuestions = _mapper.Map<Dictionary<int, DbModels.QuesT>, Dictionary<int, IModels.QuestionnaireQuestionModel>>(fakeQuestions);
            if (type != null) return;
        }
        if (type == LookupType.VoteRatingTypes || type == null)
        {
            var voteRatingTypes = dbContext.VRatingTypeNs.OrderBy(s => s.VRatingTypeK).AsNoTracking().ToArray();
            _voteRatingTypes = _mapper.Map<DbModels.VRatingTypeN[], IModels.VoteRatingTypeModel[]>(voteRatingTypes);
            if (type != null) return;
        }
        if (type == LookupType.VoteRatingGrades || type == null)
        {
            var voteRatingGrades = dbContext.VRatingGradeNs.OrderBy(s => s.VRatingGradeK).AsNoTracking().ToArray();
            _voteRatingGrades =
                _mapper.Map<DbModels.VRatingGradeN[], IModels.VoteRatingGradeModel[]>(voteRatingGrades);
            if (type != null) return;
        }
        if (type == LookupType.VoteRatingWeights || type == null)
        {
            var voteRatingWeights = dbContext.VRatingWeightNs.OrderBy(s => s.Seq).AsNoTracking().ToArray();
            _voteRatingWeights =
                _mapper.Map<DbModels.VRatingWeightN[], IModels.VoteRatingWeightModel[]>(voteRatingWeights);
            if (type != null) return;
        }
        if (type == LookupType.Weights || type == null)
        {
            var weights = dbContext.WeightNs.OrderBy(s => s.WeightK).AsNoTracking().ToArray();
            _weights = _mapper.Map<DbModels.WeightN[], IModels.WeightModel[]>(weights);
            if (type != null) return;
        }

        if (type == LookupType.EndorserImportances || type == null)
        {
            var importances = dbContext.ImportanceNs.OrderBy(s => s.ImportanceK).AsNoTracking().ToArray();
            _endorserImportances =
                _mapper.Map<DbModels.ImportanceN[], IModels.EndorserImportanceModel[]>(importances);
            if (type != null) return;
        }

        if (type == LookupType.EndorserStatuses || type == null)
        {
            var endorserStatuses = dbContext.EndorserStatusNs.OrderBy(s => s.EndorserStatusK).AsNoTracking().ToArray();
            _endorserStatuses =
                _mapper.Map<DbModels.EndorserStatusN[], IModels.EndorserStatusModel[]>(endorserStatuses);
            if (type != null) return;
        }
        
        if (type == LookupType.DefaultProfile || type == null)
        {
            // Find looks up the PersProfileImageTs row with key 0. If that row is missing, Find
            // returns null and the next line throws NullReferenceException, so the row must exist.
            var dbDefaultProfileImage = dbContext.PersProfileImageTs.Find(0);
            _defaultProfileImageBase64 = dbDefaultProfileImage.ProfileImageBase64;
            // Assembles a data URI from the literal "data:", the stored MIME type, the base64
            // marker and the stored base64 text.
            _defaultProfileImageUrl = "data:" + dbDefaultProfileImage.ImageMimeType + "; base64,"
                                                                    + dbDefaultProfileImage.ProfileImageBase64;
            if (type != null) return;
        }

        if (type == LookupType.SubscriberSyncSettings || type == null)
        {
            // Read from the history context, taking whatever row FirstOrDefault returns first.
            var subscriberSyncSetting = historyContext.SubscriberSyncSettingTs.FirstOrDefault();
            _subscriberSyncSettingModel = _mapper
                .Map<PRIVEMEX.Data.Db.VgHistory.SubscriberSyncSettingT, PRIVEMEX.Data.Models.VgHistory.SubscriberSyncSettingModel>(
                    subscriberSyncSetting);
            if (type != null) return;
        }

        if (type == LookupType.ElecPublishTypes || type == null)
        {
            var electPublishTypes = dbContext.ElecPublishTypeNs.AsNoTracking().ToList();
            _electPublishTypes = _mapper
                .Map<List<DbModels.ElecPublishTypeN>, List<IModels.ElecPublishTypeModel>>(
                    electPublishTypes);
            if (type != null) return;
        }

        if (type == LookupType.EmailBounceClassifications || type == null)
        {
            // Bounce classifications and email events come from the logs context, not the main
            // one.
            var emailBounceClassifications = logContext.EmailBounceClassificationNs
                .AsNoTracking().ToList();
            _emailBounceClassifications = _mapper
                .Map<List<PRIVEMEX.Data.Db.VgLogs.EmailBounceClassificationN>,
                    List<PRIVEMEX.Data.Models.VgLogs.EmailBounceClassificationModel>>(
                    emailBounceClassifications);
            if (type != null) return;
        }

        if (type == LookupType.EmailEvents || type == null)
        {
            var emailEvents = logContext.EmailEventNs
                .AsNoTracking().ToList();
            _emailEvents = _mapper
                .Map<List<PRIVEMEX.Data.Db.VgLogs.EmailEventN>, List<PRIVEMEX.Data.Models.VgLogs.EmailEventModel>>(
                    emailEvents);
            if (type != null) return;
        }
        if (type == LookupType.PersActiveType || type == null)
        {
            var persActiveTypes = dbContext.PersActiveTypeNs.AsNoTracking().ToList();
            _persActiveTypes = _mapper
                .Map<List<DbModels.PersActiveTypeN>,List<IModels.PersActiveTypeModel>>(
                    persActiveTypes);
            if (type != null) return;
        }

        if (type == LookupType.PersRecordType || type == null)
        {
            var persRecordTypes = dbContext.PersRecordTypeNs.AsNoTracking().ToList();
            _persRecordTypes = _mapper
                .Map<List<DbModels.PersRecordTypeN>, List<IModels.PersRecordTypeModel>>(
                    persRecordTypes);
            if (type != null) return;
        }

        if (type == LookupType.VotingDistrictSuffixs || type == null)
        {
            var votingDistrictSuffixs = dbContext.VotingDistrictSuffixNs.AsNoTracking().ToList();
            _votingDistrictSuffixModels = _mapper
                .Map<List<DbModels.VotingDistrictSuffixN>, List<IModels.VotingDistrictSuffixModel>>(
                    votingDistrictSuffixs);
            if (type != null) return;
        }
        if (type == LookupType.StaffOnboardingStatus || type == null)
        {
            var staffOnboardingStatuses = dbContext.StaffOnboardingStatusNs.AsNoTracking().ToList();
            _staffOnboardingStatuses = _mapper
                .Map<List<DbModels.StaffOnboardingStatusN>, List<IModels.StaffOnboardingStatusModel>>(
                    staffOnboardingStatuses);
            if (type != null) return;
        }

        if (type == LookupType.StaffPosition || type == null)
        {
            var staffPositions = dbContext.StaffPositionNs.AsNoTracking().ToList();
            this._staffPositions = _mapper
                .Map<List<DbModels.StaffPositionN>, List<IModels.StaffPositionModel>>(staffPositions);
            if (type != null) return;
        }

        if (type == LookupType.CandidateType || type == null)
        {
            var candidateTypes = dbContext.CandidateTypeNs.AsNoTracking().ToList();
            _candidateTypes = _mapper
                .Map<List<DbModels.CandidateTypeN>, List<IModels.CandidateTypeModel>>(candidateTypes);
            if (type != null) return;
        }

        if (type == LookupType.WebBot || type == null)
        {
            // Projects only BrowserMoniker, so no entity objects are mapped for web bots.
            _webBots = historyContext.WebBotTs
                .Select(w => w.BrowserMoniker)
                .AsNoTracking().ToList();
            if (type != null) return;
        }

        // This block has no early return. For a named PacMarkers load, every later block's test is
        // false, so the method ends without loading anything else.
        if (type == LookupType.PacMarkers || type == null)
        {
            _pacMarkers = dbContext.PacMarkerTs.OrderBy(p => p.Marker).Select(p => p.Marker).AsNoTracking().ToList();
        }


        if (type == LookupType.HowFounds || type == null)
        {
            // Read from the PFL context and ordered by Text before mapping.
            var howFoundModels = pflContext.HowFoundNs.OrderBy(p => p.Text).AsNoTracking().ToList();
            _howFoundModels = _mapper
                .Map<List<PRIVEMEX.Data.Db.PFL.HowFoundN>, List<PRIVEMEX.Data.Models.PFL.HowFoundModel>>(howFoundModels);
            if (type != null) return;
        }

        if (type == LookupType.AuthRoleTypeWorkflowLinks || type == null)
        {
            // The three navigations are included so that each mapped link carries its role,
            // position and onboarding status.
            var authRoleTypeWorkflowLinks = dbContext.AuthRolePositionOnboardingRs.Include(x => x.AuthorizationRoleKNavigation).Include(x => x.StaffPositionKNavigation)
                                                                    .Include(x => x.StaffOnboardingStatusKNavigation).AsNoTracking().ToList();
            _authRoleTypeWorkflowLinks = _mapper
                .Map<List<DbModels.AuthRolePositionOnboardingR>, List<IModels.AuthRolePositionOnboardingModel>>(authRoleTypeWorkflowLinks);
            if (type != null) return;
        }

        if (type == LookupType.UrlTypes || type == null)
        {
            var urlTypeNs = dbContext.UrlTypeNs.AsNoTracking().ToList();
            _urlTypeModels = _mapper
                .Map<List<DbModels.UrlTypeN>, List<IModels.UrlTypeModel>>(urlTypeNs);
            if (type != null) return;
        }

        if (type == LookupType.WinnerStatus || type == null)
        {
            // Winner statuses are loaded with their WinnerStatusLs rows and those rows'
            // translation data.
            var winnerStatuses = dbContext.WinnerStatusNs.Include(x => x.WinnerStatusLs).ThenInclude(x => x.TranslationDataT).AsNoTracking().ToList();
            _winnerStatusModels = _mapper
                .Map<List<DbModels.WinnerStatusN>, List<IModels.WinnerStatusModel>>(winnerStatuses);
            if (type != null) return;
        }

        if (type == LookupType.CultureInfo || type == null)
        {
            var cultureInfos = dbContext.CultureInfoNs.AsNoTracking().ToList();
            _cultureInfos = _mapper
                .Map<List<DbModels.CultureInfoN>, List<IModels.CultureInfoModel>>(cultureInfos);
            if (type != null) return;
        }
    }

    /// <summary>
    /// Runs every load step once with a single set of contexts, replacing any cached values,
    /// whether or not they were already loaded.
    /// </summary>
    public void LoadAll()
    {
        LoadLookup(null);
    }

    /// <summary>
    /// Returns the cached substitution codes whose TypeK equals the string form of subsType's
    /// SubsType value. A type with no codes gives an empty array, and the first call loads
    /// EmailSubstitutionCodes.
    /// </summary>
    public IModels.EmailSubstitutionCodeModel[] MatchingCodes(EmailSubsType subsType)
    {
        string sSubsType = subsType.SubsType().ToString();
        return EmailSubstitutionCodes.Where(c => c.TypeK == sSubsType).ToArray();
    }
}
