/*
 * Declares the cached reference data that the rest of the program reads. Most lookups are exposed
 * as an array, and some also as a dictionary for keyed access. Later entries are typed as List.
 * LoadLookup, LoadAll and ResetAll manage loading, and LoadLookup selects a single lookup through
 * the LookupType enum declared below.
 */
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgLogs;
using PRIVEMEX.Data.Repositories.VG;
using PRIVEMEX.Data.Repositories.VgLogs;
using Microsoft.Extensions.Caching.Memory;
using System.Collections.Generic;
using PRIVEMEX.Data.Models.PFL;

namespace PRIVEMEX.Data.Services
{
	public interface ILookupService
	{
        SingletonModel Singleton { get; }
        AccessModel[] AccessModels { get; }
        AddrTypeModel[] AddrTypes { get; }
        /// <summary>
        /// The dictionary is keyed by string, the same type as the addrTypeK taken by AddrTypeName
        /// and AddrTypeTrim.
        /// </summary>
        Dictionary<string, AddrTypeModel> DictAddrTypes { get; }
        string AddrTypeName(string addrTypeK);
        string AddrTypeTrim(string AddrTypeK);
        /// <summary>
        /// These three arrays use the same AddrTypeModel element type as the full AddrTypes array.
        /// </summary>
        AddrTypeModel[] AddressAddrTypes { get; }
        AddrTypeModel[] EmailAddrTypes { get; }
        AddrTypeModel[] PhoneAddrTypes { get; }

        AgreePanelValueModel[] AgreePanelValues { get; }

        CandidateGradeModel[] CandidateGrades { get; }
        /// <summary>
        /// Key types differ from lookup to lookup: int here, byte for donor types, string for
        /// parties and states. Use the declared type, because a boxed or converted key of another
        /// type will not match.
        /// </summary>
        Dictionary<int, CandidateGradeModel> DictCandidateGrades { get; }

        DonorTypeModel[] DonorTypes { get; }
        Dictionary<byte, DonorTypeModel> DictDonorTypes { get; }

        DonorWeightModel[] DonorWeights { get; }

        EmailCategoryModel[] EmailCategories { get; }
        EmailSendToModel[] EmailSendTos { get; }
        EmailIfPersonIsModel[] EmailIfPersonIsList { get; }
        EmailSubstitutionCodeModel[] EmailSubstitutionCodes { get; }
        /// <summary>
        /// Takes an EmailSubsType from DbEnums and returns entries of the same model type as
        /// EmailSubstitutionCodes.
        /// </summary>
        EmailSubstitutionCodeModel[] MatchingCodes(EmailSubsType subsType);
        EmailSubstitutionTypeModel[] EmailSubstitutionTypes { get; }
        /// <summary>
        /// Returns plain string codes for the given office text, not EmailSubstitutionCodeModel
        /// entries.
        /// </summary>
        string[] GetOfficeSubstCodes(string officeText);

        EventModel[] Events { get; }

        List<string> PacMarkers { get; }
        PersonTypeModel[] PersTypes { get; }

        PoliticalOfficeLevelModel[] PoliticalOfficeLevels { get; }
        Dictionary<int, PoliticalOfficeLevelModel> DictPoliticalOfficeLevels { get; }

        PoliticalOfficeTypeModel[] PoliticalOfficeTypes { get; }

        PoliticalPartyModel[] PoliticalPartys { get; }
        Dictionary<string, PoliticalPartyModel> DictPoliticalPartys { get; }

        QuestionnaireAnswerTypeModel[] QuestionnaireAnswerTypes { get; }
        Dictionary<int, QuestionnaireAnswerTypeModel> DictQuestionnaireAnswerTypes { get; }

        QuestionnaireCategoryModel[] QuestionnaireCategorys { get; }
        QuestionnaireControlTypeModel[] QuestionnaireControlTypes { get; }

        USStateModel[] USStates { get; }
        Dictionary<string, USStateModel> DictUSStates { get; }
        /// <summary>
        /// DictUSStates and DictAllUSStates both map strings to USStateModel, while
        /// DictUSStateElectionData maps them to a separate election data model.
        /// </summary>
        Dictionary<string, USStateModel> DictAllUSStates { get; }
        Dictionary<string, USStateElectionDataModel> DictUSStateElectionData { get; }

        BallotMeasureInfoTypeModel[] BallotMeasureInfoTypes { get; }
        Dictionary<int, BallotMeasureInfoTypeModel> DictBallotMeasureInfoType { get; }

        BallotMeasureNoteTypeModel[] BallotMeasureNoteTypes { get; }
        Dictionary<int, BallotMeasureNoteTypeModel> DictBallotMeasureNoteTypes { get; }

        PartnerTypeModel[] PartnerTypes { get; }
        List<ElecPublishTypeModel> ElecPublishTypes { get; }
        ElectionTypeModel[] ElectionTypes { get; }

        EndorserImportanceModel[] EndorserImportances { get; }
        Dictionary<int, EndorserImportanceModel> DictEndorserImportances { get; }

        EndorserStatusModel[] EndorserStatuses { get; }
        Dictionary<int, EndorserStatusModel> DictEndorserStatuses { get; }
        /// <summary>
        /// Maps a byte to a plain string, and it has no array counterpart.
        /// </summary>
        Dictionary<byte, string> DictEndorsementType { get; }

        /// <summary>
        /// Maps int keys to QuestionnaireQuestionModel.
        /// </summary>
        Dictionary<int, QuestionnaireQuestionModel> DictFakeQuestions { get; }

        VoteRatingTypeModel[] VoteRatingTypes { get; }

        VoteRatingGradeModel[] VoteRatingGrades { get; }
        Dictionary<string, VoteRatingGradeModel> DictVoteRatingGrades { get; }
        
        VoteRatingWeightModel[] VoteRatingWeights { get; }
        Dictionary<int, VoteRatingWeightModel> DictVoteRatingWeights { get; }

        WeightModel[] Weights { get; }

        /// <summary>
        /// The default profile image is offered in two forms, as a URL and as a Base64 string.
        /// </summary>
        string DefaultProfileImageUrl { get; }
        string DefaultProfileImageBase64 { get; }

        /// <summary>
        /// From here on, lookups are typed as List rather than as arrays.
        /// </summary>
        List<EmailBounceClassificationModel> EmailBounceClassifications { get; }
        List<EmailEventModel> EmailEvents { get; }
        List<PersActiveTypeModel> PersActiveTypes { get; }
        List<PersRecordTypeModel> PersRecordTypes { get; }
        List<StaffOnboardingStatusModel> StaffOnboardingStatuses { get; }
        List<StaffPositionModel> StaffPositions { get; }
        List<CandidateTypeModel> CandidateTypes { get; }
        
        List<string> WebBots { get; }
        List<VotingDistrictSuffixModel> VotingDistrictSuffixs { get; }
        List<HowFoundModel> HowFounds { get; }
        /// <summary>
        /// The element type is AuthRolePositionOnboardingModel even though the property name says
        /// AuthRoleTypeWorkflowLinks.
        /// </summary>
        List<AuthRolePositionOnboardingModel> AuthRoleTypeWorkflowLinks { get; }
        List<UrlTypeModel> UrlTypes { get; }
        List<CultureInfoModel> CultureInfos { get; }
        List<WinnerStatusModel> WinnerStatuses { get; }

        void ResetAll();
        /// <summary>
        /// The parameter is nullable, so null is accepted as well as every LookupType value,
        /// including All.
        /// </summary>
        void LoadLookup(LookupType? type);
        void LoadAll();
    }
    /// <summary>
    /// Members get implicit values in declaration order, so All is 0 and is also the default value
    /// of an unset LookupType. Inserting a member partway down shifts every later value, which
    /// changes the meaning of any numeric LookupType that was already stored. The names do not
    /// match the properties one to one: CandidateGradeFs, SubscriberSyncSettings and MailingLists
    /// have no property with the same name on the interface.
    /// </summary>
    public enum LookupType
    {
        All,
        Singleton,
        AccessModels,
        AddrTypes,
        AddressAddrTypes,
        EmailAddrTypes,
        PhoneAddrTypes,
        AgreePanelValues,
        QuestionnaireAnswerTypes,
        QuestionnaireCategorys,
        QuestionnaireControlTypes,
        DonorTypes,
        DonorWeights,
        EmailCategories,
        EmailIfPersonIsList,
        EmailSendTos,
        EmailSubstitutionCodes,
        EmailSubstitutionTypes,
        Events,
        CandidateGrades,
        CandidateGradeFs,
        PoliticalOfficeLevels,
        PoliticalOfficeTypes, 
        PoliticalPartys, 
        PartnerTypes, 
        PersTypes, 
        BallotMeasureTypes,
        BallotMeasureNoteTypes,
        USStates,
        DictUSStates,
        DictAllUSStates,
        DictUSStateElectionData,
        ElectionTypes, 
        FakeQuestions, 
        VoteRatingTypes,
        VoteRatingGrades,
        VoteRatingWeights,
        Weights,
        EndorserImportances,
        EndorserStatuses,
        DefaultProfile,
        SubscriberSyncSettings,
        MailingLists,
        ElecPublishTypes,
        EmailBounceClassifications,
        EmailEvents,
        PersRecordType,
        PersActiveType,
        StaffOnboardingStatus,
        StaffPosition,
        CandidateType,
        WebBot,
        PacMarkers,
        VotingDistrictSuffixs,
        HowFounds,
        AuthRoleTypeWorkflowLinks,
        UrlTypes,
        WinnerStatus,
        CultureInfo
    }
}
