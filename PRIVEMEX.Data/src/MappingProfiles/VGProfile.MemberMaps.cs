/*
 * Supplies AutoMapper member options for the VG profile; each method points one destination member
 * at one source member through MapFrom. Two directions appear: entity-to-model methods read
 * navigations or child collections off the database types, and model-to-entity methods read model
 * properties back into entity navigations or collections. Every method is static and only
 * configures the option object passed to it, so it keeps no state and does nothing until a map
 * registration applies it. Nested objects and collection elements are converted by whatever type
 * maps the profile holds for their types.
 */
using AutoMapper;
using System.Collections.Generic;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.MappingProfiles
{
    public partial class VGProfile : Profile
    {
        /// <summary>
        /// The navigation is read as a whole object, so converting it needs a map from its type to
        /// TranslationDataModel. The expression form of MapFrom is null-safe, so an unloaded
        /// navigation gives null, not an exception.
        /// </summary>
        private static void MapGradeLanguageTranslationData(IMemberConfigurationExpression<GradeCanL, CandidateGradeLanguageModel, TranslationDataModel> opt)
        {
            opt.MapFrom(src => src.TranslationDataTNavigation);
        }

        /// <summary>
        /// This and the next three methods share one signature and each sends one text field of the
        /// grade language model back into a TranslationDataT member. The types cannot tell them
        /// apart, so which entity member each fills depends only on where it is applied.
        /// </summary>
        private static void MapGradeLanguageDescription(IMemberConfigurationExpression<CandidateGradeLanguageModel, GradeCanL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationDescriptionData);
        }

        private static void MapGradeLanguageJudicialDescription(IMemberConfigurationExpression<CandidateGradeLanguageModel, GradeCanL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationJudicialDescriptionData);
        }

        private static void MapGradeLanguageJudicialMeaning(IMemberConfigurationExpression<CandidateGradeLanguageModel, GradeCanL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationJudicialMeaningData);
        }

        private static void MapGradeLanguageMeaning(IMemberConfigurationExpression<CandidateGradeLanguageModel, GradeCanL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationMeaningData);
        }

        /// <summary>
        /// Each IssueArticleL in the source collection is converted element by element through the
        /// IssueArticleL to IssueArticleLanguageModel map, building a new List.
        /// </summary>
        private static void MapIssueArticleLanguages(IMemberConfigurationExpression<IssueArticleT, IssueArticleModel, List<IssueArticleLanguageModel>> opt)
        {
            opt.MapFrom(src => src.IssueArticleLs);
        }

        /// <summary>
        /// When mapping onto an existing entity, AutoMapper by default clears the destination
        /// collection and adds freshly mapped items. Tracked child rows are therefore replaced
        /// rather than matched by key.
        /// </summary>
        private static void MapIssueArticleLanguageEntities(IMemberConfigurationExpression<IssueArticleModel, IssueArticleT, ICollection<IssueArticleL>> opt)
        {
            opt.MapFrom(src => src.Languages);
        }

        /// <summary>
        /// This and the next five methods have identical signatures and read TranslationDataT,
        /// TranslationDataT1 to TranslationDataT4 and TranslationDataTNavigation. Pairing one with
        /// the wrong destination member still compiles and silently shows another text.
        /// </summary>
        private static void MapIssueArticleLanguageTranslation(IMemberConfigurationExpression<IssueArticleL, IssueArticleLanguageModel, TranslationDataModel> opt)
        {
            opt.MapFrom(src => src.TranslationDataT);
        }

        private static void MapIssueArticleLanguageTranslation1(IMemberConfigurationExpression<IssueArticleL, IssueArticleLanguageModel, TranslationDataModel> opt)
        {
            opt.MapFrom(src => src.TranslationDataT1);
        }

        private static void MapIssueArticleLanguageTranslation2(IMemberConfigurationExpression<IssueArticleL, IssueArticleLanguageModel, TranslationDataModel> opt)
        {
            opt.MapFrom(src => src.TranslationDataT2);
        }

        private static void MapIssueArticleLanguageTranslation3(IMemberConfigurationExpression<IssueArticleL, IssueArticleLanguageModel, TranslationDataModel> opt)
        {
            opt.MapFrom(src => src.TranslationDataT3);
        }

        private static void MapIssueArticleLanguageTranslation4(IMemberConfigurationExpression<IssueArticleL, IssueArticleLanguageModel, TranslationDataModel> opt)
        {
            opt.MapFrom(src => src.TranslationDataT4);
        }

        private static void MapIssueArticleLanguageTranslationNavigation(IMemberConfigurationExpression<IssueArticleL, IssueArticleLanguageModel, TranslationDataModel> opt)
        {
            opt.MapFrom(src => src.TranslationDataTNavigation);
        }

        /// <summary>
        /// This and the next five methods each carry one named text field of the article language
        /// model back into an entity member of type TranslationDataT. A null model property gives a
        /// null navigation.
        /// </summary>
        private static void MapIssueArticleBibleVerse(IMemberConfigurationExpression<IssueArticleLanguageModel, IssueArticleL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationBibleVerseData);
        }

        private static void MapIssueArticleDemocraticPartyPlatform(IMemberConfigurationExpression<IssueArticleLanguageModel, IssueArticleL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationDemocraticPartyPlatformData);
        }

        private static void MapIssueArticleRepublicanPartyPlatform(IMemberConfigurationExpression<IssueArticleLanguageModel, IssueArticleL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationRepublicanPartyPlatformData);
        }

        private static void MapIssueArticleTitle(IMemberConfigurationExpression<IssueArticleLanguageModel, IssueArticleL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationTitleData);
        }

        private static void MapIssueArticleWhatTheBible(IMemberConfigurationExpression<IssueArticleLanguageModel, IssueArticleL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationWhatTheBibleData);
        }

        private static void MapIssueArticleBody(IMemberConfigurationExpression<IssueArticleLanguageModel, IssueArticleL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationBodyData);
        }

        /// <summary>
        /// Navigations named with KNavigation are read as loaded objects. If the related row was
        /// not loaded with the entity, the destination member ends up null.
        /// </summary>
        private static void MapLogPubRun(IMemberConfigurationExpression<LogPubT, LogPubModel, LogPubRunModel> opt)
        {
            opt.MapFrom(src => src.LogPubRunKNavigation);
        }

        private static void MapMarketingEventSignupForm(IMemberConfigurationExpression<MarketingEventT, MarketingEventModel, SignupFormModel> opt)
        {
            opt.MapFrom(src => src.SignupFormKNavigation);
        }

        /// <summary>
        /// Reverse of the previous method: the model's SignupForm becomes the entity's SignupFormT,
        /// so mapping a model onto an entity can attach a new related object.
        /// </summary>
        private static void MapMarketingEventSignupFormEntity(IMemberConfigurationExpression<MarketingEventModel, MarketingEventT, SignupFormT> opt)
        {
            opt.MapFrom(src => src.SignupForm);
        }

        /// <summary>
        /// This and the next method both produce a PersonModel from two different navigations.
        /// Swapping them compiles but exchanges the signed-in and working-on people.
        /// </summary>
        private static void MapMostRecentlyViewedSignedIn(IMemberConfigurationExpression<MostRecentlyViewedT, MostRecentlyViewedModel, PersonModel> opt)
        {
            opt.MapFrom(src => src.SignedInKNavigation);
        }

        private static void MapMostRecentlyViewedWorkingOn(IMemberConfigurationExpression<MostRecentlyViewedT, MostRecentlyViewedModel, PersonModel> opt)
        {
            opt.MapFrom(src => src.WorkingOnKNavigation);
        }

        /// <summary>
        /// NoteT exposes two person navigations, AuthKNavigation and CanKNavigation, mapped here
        /// and in the next method. Both yield PersonModel, so only these separate methods keep them
        /// apart.
        /// </summary>
        private static void MapNoteAuthor(IMemberConfigurationExpression<NoteT, NoteModel, PersonModel> opt)
        {
            opt.MapFrom(src => src.AuthKNavigation);
        }

        private static void MapNoteCandidate(IMemberConfigurationExpression<NoteT, NoteModel, PersonModel> opt)
        {
            opt.MapFrom(src => src.CanKNavigation);
        }

        private static void MapNoteQuestion(IMemberConfigurationExpression<NoteT, NoteModel, QuestionnaireQuestionModel> opt)
        {
            opt.MapFrom(src => src.QuesKNavigation);
        }

        /// <summary>
        /// The result is typed ICollection, and each NoteL element is converted by the NoteL to
        /// NoteLanguageModel map.
        /// </summary>
        private static void MapNoteLanguages(IMemberConfigurationExpression<NoteT, NoteModel, ICollection<NoteLanguageModel>> opt)
        {
            opt.MapFrom(src => src.NoteLs);
        }

        /// <summary>
        /// Inverse of the previous method, with the same default replace-on-map behavior as the
        /// article language collection above.
        /// </summary>
        private static void MapNoteLanguageEntities(IMemberConfigurationExpression<NoteModel, NoteT, ICollection<NoteL>> opt)
        {
            opt.MapFrom(src => src.Languages);
        }

        private static void MapNoteLanguageTranslation(IMemberConfigurationExpression<NoteL, NoteLanguageModel, TranslationDataModel> opt)
        {
            opt.MapFrom(src => src.TranslationDataT);
        }

        private static void MapNoteLanguageText(IMemberConfigurationExpression<NoteLanguageModel, NoteL, TranslationDataT> opt)
        {
            opt.MapFrom(src => src.TranslationNoteTextData);
        }

        /// <summary>
        /// This and the next three methods fill the override model's candidate, election, grade and
        /// partner members. Each reads its own navigation, and each may be null when that
        /// navigation was not loaded.
        /// </summary>
        private static void MapPartnerGradeOverrideCandidate(IMemberConfigurationExpression<PartnerGrOverT, PartnerGradeOverrideModel, PersonModel> opt)
        {
            opt.MapFrom(src => src.CanKNavigation);
        }

        private static void MapPartnerGradeOverrideElection(IMemberConfigurationExpression<PartnerGrOverT, PartnerGradeOverrideModel, ElectionModel> opt)
        {
            opt.MapFrom(src => src.ElecKNavigation);
        }

        private static void MapPartnerGradeOverrideGrade(IMemberConfigurationExpression<PartnerGrOverT, PartnerGradeOverrideModel, CandidateGradeModel> opt)
        {
            opt.MapFrom(src => src.GradeKNavigation);
        }

        private static void MapPartnerGradeOverridePartner(IMemberConfigurationExpression<PartnerGrOverT, PartnerGradeOverrideModel, PartnerModel> opt)
        {
            opt.MapFrom(src => src.PartnerKNavigation);
        }

        /// <summary>
        /// Reads the premium type through its navigation rather than the key, so only a loaded
        /// navigation yields data.
        /// </summary>
        private static void MapPostCardPremiumType(IMemberConfigurationExpression<PostCardPremiumT, PostCardPremiumModel, PostCardPremiumTypeModel> opt)
        {
            opt.MapFrom(src => src.PostCardPremiumTypeKNavigation);
        }

        /// <summary>
        /// Paired with the next method to map the premium in both directions between landing page
        /// entity and model.
        /// </summary>
        private static void MapPostCardLandingPagePremium(IMemberConfigurationExpression<PostCardLandingPageT, PostCardLandingPageModel, PostCardPremiumModel> opt)
        {
            opt.MapFrom(src => src.PostCardPremiumKNavigation);
        }

        private static void MapPostCardLandingPagePremiumEntity(IMemberConfigurationExpression<PostCardLandingPageModel, PostCardLandingPageT, PostCardPremiumT> opt)
        {
            opt.MapFrom(src => src.PostCardPremium);
        }

        /// <summary>
        /// PostcardPagenam is spelled as it stands in the types; the model member is
        /// PostcardPagename in the reverse mapping below.
        /// </summary>
        private static void MapPostCardCreativePagename(IMemberConfigurationExpression<PostCardCreativeT, PostCardCreativeModel, PostcardPagenamModel> opt)
        {
            opt.MapFrom(src => src.PostcardPagenamKNavigation);
        }

        private static void MapPostCardCreativeLandingPage(IMemberConfigurationExpression<PostCardCreativeT, PostCardCreativeModel, PostCardLandingPageModel> opt)
        {
            opt.MapFrom(src => src.PostCardLandingPageKNavigation);
        }

        /// <summary>
        /// Targets the PostcardPagenamN type, so a map from the model's PostcardPagename type to
        /// PostcardPagenamN is needed for this member to convert.
        /// </summary>
        private static void MapPostCardCreativePagenameEntity(IMemberConfigurationExpression<PostCardCreativeModel, PostCardCreativeT, PostcardPagenamN> opt)
        {
            opt.MapFrom(src => src.PostcardPagename);
        }
    }
}
