/*
 * Registers AutoMapper conversions between database record types and the model types used
 * elsewhere, all inside one profile constructor. Most types get a pair of maps, record to model
 * and model to record, and the forward map usually renames navigation properties (ending in
 * KNavigation) to model names, child language collections (ending in Ls) to Languages, and
 * numbered translation slots to named fields. Many reverse maps rename only collections or
 * nothing, so nested objects are often not written back. Maps are looked up by source and
 * destination type when mapping runs, not by their position here, so a nested member is converted
 * through whichever pair below matches its types.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using AutoMapper;

using PRIVEMEX.Data.Db._Customization.Models.VG;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Records.VGFinal;


namespace PRIVEMEX.Data.MappingProfiles {
    public partial class VGProfile : Profile {
        /// <summary>
        /// Every CreateMap call here runs once, when the profile is added to a mapper
        /// configuration. Members with the same name on both sides are copied automatically, and
        /// each ForMember overrides one destination member. A destination member with no rename and
        /// no same-named source member is not filled, so it keeps the value it has on a new object.
        /// </summary>
        public VGProfile() {
            // Plain pairs like this one copy by name in both directions. Adding a property to only
            // one side means it is not copied unless it gets a same-named partner or an explicit
            // ForMember.
            CreateMap<SingletonT, SingletonModel>();
            CreateMap<SingletonModel, SingletonT>();

            CreateMap<AccessLevelN, AccessLevelModel>();
            CreateMap<AccessLevelModel, AccessLevelN>();

            CreateMap<AccessN, AccessModel>();
            CreateMap<AccessModel, AccessN>();

            CreateMap<AuthorizationAreaN, AuthorizationAreaModel>();
            CreateMap<AuthorizationAreaModel, AuthorizationAreaN>();

            // The two nested objects are converted through the AuthorizationItemType and
            // AuthorizationArea pairs, so the model only carries them if the record's navigations
            // were loaded. With AutoMapper's default handling, a null navigation gives a null
            // model member.
            CreateMap<AuthorizationItemN, AuthorizationItemModel>()
                .ForMember(dest => dest.AuthorizationItemType, opt => opt.MapFrom(src => src.AuthorizationItemTypeKNavigation))
                .ForMember(dest => dest.AuthorizationArea, opt => opt.MapFrom(src => src.AuthorizationAreaKNavigation));
            
            // Unlike many reverse maps in this profile, this one renames the navigations back, so
            // a model holding a nested type and area yields a record whose navigation objects are
            // set as well.
            CreateMap<AuthorizationItemModel, AuthorizationItemN>()
                .ForMember(dest => dest.AuthorizationItemTypeKNavigation, opt => opt.MapFrom(src => src.AuthorizationItemType))
                .ForMember(dest => dest.AuthorizationAreaKNavigation, opt => opt.MapFrom(src => src.AuthorizationArea));

            // The record calls the collection AuthorizationItemTypeAccessLevelRs while the model
            // uses AccessLevelsAvailable. The reverse map below has no matching rename, so that
            // collection is not written back from the model.
            CreateMap<AuthorizationItemTypeN, AuthorizationItemTypeModel>()
                .ForMember(dest => dest.AccessLevelsAvailable, opt => opt.MapFrom(src => src.AuthorizationItemTypeAccessLevelRs));

            CreateMap<AuthorizationItemTypeModel, AuthorizationItemTypeN>();

            // AccessLevel is built from the loaded access level record through the AccessLevelN
            // pair, so each link in AccessLevelsAvailable carries the full level and not only its
            // key.
            CreateMap<AuthorizationItemTypeAccessLevelR, AuthorizationItemTypeAccessLevelModel>()
                .ForMember(dest => dest.AccessLevel, opt => opt.MapFrom(src => src.AccessLevelKNavigation));

            // No rename back, so AccessLevelKNavigation is not filled from the model's
            // AccessLevel; only members with the same name on both sides are copied.
            CreateMap<AuthorizationItemTypeAccessLevelModel, AuthorizationItemTypeAccessLevelR>();

            // Each authorization carries its item and access level. The item is converted through
            // the AuthorizationItemN pair above, which in turn brings its type and area if those
            // were loaded too.
            CreateMap<AuthorizationT, AuthorizationModel>()
                .ForMember(dest => dest.AuthorizationItem, opt => opt.MapFrom(src => src.AuthorizationItemKNavigation))
                .ForMember(dest => dest.AccessLevel, opt => opt.MapFrom(src => src.AccessLevelKNavigation));
            
            // Mirrors the forward map, so both navigations are set on the record from the nested
            // model objects.
            CreateMap<AuthorizationModel, AuthorizationT>()
                .ForMember(dest => dest.AuthorizationItemKNavigation, opt => opt.MapFrom(src => src.AuthorizationItem))
                .ForMember(dest => dest.AccessLevelKNavigation, opt => opt.MapFrom(src => src.AccessLevel));

            // The AuthorizationTs collection becomes Authorizations. Each element goes through the
            // AuthorizationT pair, so a role loaded with its authorizations, items and levels
            // arrives as one nested model.
            CreateMap<AuthorizationRoleN, AuthorizationRoleModel>()
                .ForMember(dest => dest.Authorizations, opt => opt.MapFrom(src => src.AuthorizationTs));
            
            // The reverse rename rebuilds AuthorizationTs from the model list, with each element
            // converted by the AuthorizationModel pair.
            CreateMap<AuthorizationRoleModel, AuthorizationRoleN>()
                .ForMember(dest => dest.AuthorizationTs, opt => opt.MapFrom(src => src.Authorizations));

            // Three navigations are renamed into the model: role, staff position and onboarding
            // status, each through its own pair registered in this constructor.
            CreateMap<AuthRolePositionOnboardingR, AuthRolePositionOnboardingModel>()
                .ForMember(dest => dest.AuthorizationRole, opt => opt.MapFrom(src => src.AuthorizationRoleKNavigation))
                .ForMember(dest => dest.StaffPosition, opt => opt.MapFrom(src => src.StaffPositionKNavigation))
                .ForMember(dest => dest.StaffOnboardingStatus, opt => opt.MapFrom(src => src.StaffOnboardingStatusKNavigation));

            // The reverse map has no renames, so none of the three navigations is written back
            // from the model objects.
            CreateMap<AuthRolePositionOnboardingModel, AuthRolePositionOnboardingR>();

            // Addresses copy by name both ways. The Person map further down reuses this pair for
            // each element of AddrTs.
            CreateMap<AddrT, AddrModel>();
            CreateMap<AddrModel, AddrT>();

            CreateMap<AddrTypeN, AddrTypeModel>();
            CreateMap<AddrTypeModel, AddrTypeN>();

            CreateMap<AgreePanValsN, AgreePanelValueModel>();
            CreateMap<AgreePanelValueModel, AgreePanValsN>();

            // The article record converts to three model shapes with the same two collection
            // renames. A change to how tags or languages are mapped needs to be repeated in all
            // six article maps.
            CreateMap<ArticleT, ArticleLiteModel>()
                .ForMember(dest => dest.ArticleTagLinks, opt => opt.MapFrom(src => src.ArticleTagArticleRs))
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.ArticleLs));
            
            // Rebuilds the tag links and language rows from the lite model, element by element,
            // through the ArticleTagArticleR and ArticleL pairs.
            CreateMap<ArticleLiteModel, ArticleT>()
                .ForMember(dest => dest.ArticleTagArticleRs, opt => opt.MapFrom(src => src.ArticleTagLinks))
                .ForMember(dest => dest.ArticleLs, opt => opt.MapFrom(src => src.Languages));
            
            // Same renames as the lite and full article maps; this shape differs only in the
            // members its own type declares.
            CreateMap<ArticleT, ArticleImageLengthModel>()
                .ForMember(dest => dest.ArticleTagLinks, opt => opt.MapFrom(src => src.ArticleTagArticleRs))
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.ArticleLs));
            
            CreateMap<ArticleImageLengthModel, ArticleT>()
                .ForMember(dest => dest.ArticleTagArticleRs, opt => opt.MapFrom(src => src.ArticleTagLinks))
                .ForMember(dest => dest.ArticleLs, opt => opt.MapFrom(src => src.Languages));
            
            // Full article model, with tags and languages renamed exactly as in the two lighter
            // shapes above.
            CreateMap<ArticleT, ArticleModel>()
                .ForMember(dest => dest.ArticleTagLinks, opt => opt.MapFrom(src => src.ArticleTagArticleRs))
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.ArticleLs));
            
            CreateMap<ArticleModel, ArticleT>()
                .ForMember(dest => dest.ArticleTagArticleRs, opt => opt.MapFrom(src => src.ArticleTagLinks))
                .ForMember(dest => dest.ArticleLs, opt => opt.MapFrom(src => src.Languages));

            // Model-to-model pairs copy by name only, so members present in ArticleModel but not
            // in ArticleLiteModel are dropped going one way and left unset going the other.
            CreateMap<ArticleModel, ArticleLiteModel>();
            CreateMap<ArticleLiteModel, ArticleModel>();

            // The six numbered translation slots are given named fields: TranslationDataT is the
            // title, T1 the subtitle, T2 the contents, T3 the news teaser, T4 the social media
            // teaser, and TranslationDataTNavigation the Twitter teaser. Each one is converted
            // through the TranslationDataT pair near the end, which also brings its culture and
            // table.
            CreateMap<ArticleL, ArticleLanguageModel>()
                .ForMember(dest => dest.TranslationTitleData, opt => opt.MapFrom(src => src.TranslationDataT))
                .ForMember(dest => dest.TranslationSubtitleData, opt => opt.MapFrom(src => src.TranslationDataT1))
                .ForMember(dest => dest.TranslationContentsData, opt => opt.MapFrom(src => src.TranslationDataT2))
                .ForMember(dest => dest.TranslationNewsTeaserData, opt => opt.MapFrom(src => src.TranslationDataT3))
                .ForMember(dest => dest.TranslationSocialMediaTeaserData, opt => opt.MapFrom(src => src.TranslationDataT4))
                .ForMember(dest => dest.TranslationTwitterTeaserData, opt => opt.MapFrom(src => src.TranslationDataTNavigation));
            
            // Mirror image of the slot list above. Both lists have to change together: swapping a
            // pair in only one would write, for example, subtitle text into the title slot on
            // save.
            CreateMap<ArticleLanguageModel, ArticleL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationTitleData))
                .ForMember(dest => dest.TranslationDataT1, opt => opt.MapFrom(src => src.TranslationSubtitleData))
                .ForMember(dest => dest.TranslationDataT2, opt => opt.MapFrom(src => src.TranslationContentsData))
                .ForMember(dest => dest.TranslationDataT3, opt => opt.MapFrom(src => src.TranslationNewsTeaserData))
                .ForMember(dest => dest.TranslationDataT4, opt => opt.MapFrom(src => src.TranslationSocialMediaTeaserData))
                .ForMember(dest => dest.TranslationDataTNavigation, opt => opt.MapFrom(src => src.TranslationTwitterTeaserData));

            // Tag languages are renamed here, and each row goes through the ArticleTagL pair for
            // its single text slot.
            CreateMap<ArticleTagT, ArticleTagModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.ArticleTagLs));

            CreateMap<ArticleTagModel, ArticleTagT>()
                .ForMember(dest => dest.ArticleTagLs, opt => opt.MapFrom(src => src.Languages));

            CreateMap<ArticleTagL, ArticleTagLanguageModel>()
                .ForMember(dest => dest.TranslationTextData, opt => opt.MapFrom(src => src.TranslationDataT));
            
            CreateMap<ArticleTagLanguageModel, ArticleTagL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationTextData));

            // A tag link exposes its tag as ArticleTag, so an article's ArticleTagLinks each carry
            // the full tag, with its languages if they were loaded.
            CreateMap<ArticleTagArticleR, ArticleTagArticleLink>()
                .ForMember(dest => dest.ArticleTag, opt => opt.MapFrom(src => src.ArticleTagKNavigation));
            
            CreateMap<ArticleTagArticleLink, ArticleTagArticleR>()
                .ForMember(dest => dest.ArticleTagKNavigation, opt => opt.MapFrom(src => src.ArticleTag));

            // Questionnaire categories keep their record name CategoryN; only the language
            // collection is renamed, and each row maps its single text slot below.
            CreateMap<CategoryN, QuestionnaireCategoryModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.CategoryLs));

            CreateMap<QuestionnaireCategoryModel, CategoryN>()
                .ForMember(dest => dest.CategoryLs, opt => opt.MapFrom(src => src.Languages));

            CreateMap<CategoryL, QuestionnaireCategoryLanguageModel>()
                .ForMember(dest => dest.TranslationTextData, opt => opt.MapFrom(src => src.TranslationDataT));
            
            CreateMap<QuestionnaireCategoryLanguageModel, CategoryL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationTextData));

            // The answer type's ControlType comes from the ControlTypeN pair registered further
            // down.
            CreateMap<AnsTypeNT, QuestionnaireAnswerTypeModel>()
                .ForMember(dest => dest.ControlType, opt => opt.MapFrom(src => src.ControlTypeKNavigation));

            CreateMap<QuestionnaireAnswerTypeModel, AnsTypeNT>()
                .ForMember(dest => dest.ControlTypeKNavigation, opt => opt.MapFrom(src => src.ControlType));

            // Three renames: the office navigation, the language rows and the endorser links. Each
            // endorser link element goes through whichever BallotMeasureEndorserR pair matches the
            // model's element type.
            CreateMap<BallotMeasureT, BallotMeasureModel>()
                .ForMember(dest => dest.Office, opt => opt.MapFrom(src => src.OfficeKNavigation))
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.BallotMeasureLs))
                .ForMember(dest => dest.BallotMeasureEndorserLinks, opt => opt.MapFrom(src => src.BallotMeasureEndorserRs));

            // Only the office and languages are renamed back; BallotMeasureEndorserLinks has no
            // rename to BallotMeasureEndorserRs, so the links are not written back from the model.
            CreateMap<BallotMeasureModel, BallotMeasureT>()
                .ForMember(dest => dest.OfficeKNavigation, opt => opt.MapFrom(src => src.Office))
                .ForMember(dest => dest.BallotMeasureLs, opt => opt.MapFrom(src => src.Languages));

            // Seven slots here, up to TranslationDataT5: T is the alert, T1 and T2 the terms for
            // accept and reject, T3 to T5 the three what-it-means texts, and
            // TranslationDataTNavigation the ballot language text.
            CreateMap<BallotMeasureL, BallotMeasureLanguageModel>()
                .ForMember(dest => dest.TranslationAlertData, opt => opt.MapFrom(src => src.TranslationDataT))
                .ForMember(dest => dest.TranslationTermForAcceptData, opt => opt.MapFrom(src => src.TranslationDataT1))
                .ForMember(dest => dest.TranslationTermForRejectData, opt => opt.MapFrom(src => src.TranslationDataT2))
                .ForMember(dest => dest.TranslationWhatItMeansAcceptData, opt => opt.MapFrom(src => src.TranslationDataT3))
                .ForMember(dest => dest.TranslationWhatItMeansData, opt => opt.MapFrom(src => src.TranslationDataT4))
                .ForMember(dest => dest.TranslationWhatItMeansRejectData, opt => opt.MapFrom(src => src.TranslationDataT5))
                .ForMember(dest => dest.TranslationBallotLanguageData, opt => opt.MapFrom(src => src.TranslationDataTNavigation));
            
            // Mirrors the seven slot names above; keep both lists aligned when a slot is added or
            // moved.
            CreateMap<BallotMeasureLanguageModel, BallotMeasureL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationAlertData))
                .ForMember(dest => dest.TranslationDataT1, opt => opt.MapFrom(src => src.TranslationTermForAcceptData))
                .ForMember(dest => dest.TranslationDataT2, opt => opt.MapFrom(src => src.TranslationTermForRejectData))
                .ForMember(dest => dest.TranslationDataT3, opt => opt.MapFrom(src => src.TranslationWhatItMeansAcceptData))
                .ForMember(dest => dest.TranslationDataT4, opt => opt.MapFrom(src => src.TranslationWhatItMeansData))
                .ForMember(dest => dest.TranslationDataT5, opt => opt.MapFrom(src => src.TranslationWhatItMeansRejectData))
                .ForMember(dest => dest.TranslationDataTNavigation, opt => opt.MapFrom(src => src.TranslationBallotLanguageData));

            // Info types carry translated names through their own language rows, mapped with a
            // single text slot each.
            CreateMap<BallotMeasureInfoTypeN, BallotMeasureInfoTypeModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.BallotMeasureInfoTypeLs));

            CreateMap<BallotMeasureInfoTypeModel, BallotMeasureInfoTypeN>()
                .ForMember(dest => dest.BallotMeasureInfoTypeLs, opt => opt.MapFrom(src => src.Languages));
            
            CreateMap<BallotMeasureInfoTypeL, BallotMeasureInfoTypeLanguageModel>()
                .ForMember(dest => dest.TranslationTextData, opt => opt.MapFrom(src => src.TranslationDataT));
            
            CreateMap<BallotMeasureInfoTypeLanguageModel, BallotMeasureInfoTypeL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationTextData));

            // One-way map only: note types can be read into models but there is no map back to the
            // record.
            CreateMap<BallotMeasureNoteTypeN, BallotMeasureNoteTypeModel>();

            // A note brings its language rows, info type, author and ballot measure. Author is
            // filled from AuthKNavigation through whichever pair matches those two types.
            CreateMap<BallotMeasureNoteT, BallotMeasureNoteModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.BallotMeasureNoteLs))
                .ForMember(dest => dest.BallotMeasureInfoType, opt => opt.MapFrom(src => src.BallotMeasureInfoTypeKNavigation))
                .ForMember(dest => dest.Author, opt => opt.MapFrom(src => src.AuthKNavigation))
                .ForMember(dest => dest.BallotMeasure, opt => opt.MapFrom(src => src.BallotMeasureKNavigation));

            // Only the language rows are renamed back; info type, author and ballot measure are
            // not written from the model objects.
            CreateMap<BallotMeasureNoteModel, BallotMeasureNoteT>()
                .ForMember(dest => dest.BallotMeasureNoteLs, opt => opt.MapFrom(src => src.Languages));

            CreateMap<BallotMeasureNoteL, BallotMeasureNoteLanguageModel>()
                .ForMember(dest => dest.TranslationNoteData, opt => opt.MapFrom(src => src.TranslationDataT));

            CreateMap<BallotMeasureNoteLanguageModel, BallotMeasureNoteL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationNoteData));

            // The endorser link record converts to two model shapes. This one fills both
            // navigations; the link model below copies by name only, so it carries no nested
            // ballot measure or endorser.
            CreateMap<BallotMeasureEndorserR, BallotMeasureEndorserModel>()
                .ForMember(dest => dest.BallotMeasure, opt => opt.MapFrom(src => src.BallotMeasureKNavigation))
                .ForMember(dest => dest.Endorser, opt => opt.MapFrom(src => src.EndorserKNavigation));

            CreateMap<BallotMeasureEndorserModel, BallotMeasureEndorserR>();

            // Name-only pair used where a lighter link is enough, such as an element of a ballot
            // measure's or endorser's link list whose element type is the link model.
            CreateMap<BallotMeasureEndorserR, BallotMeasureEndorserLinkModel>();
            CreateMap<BallotMeasureEndorserLinkModel, BallotMeasureEndorserR>();

            CreateMap<CandidateTypeN, CandidateTypeModel>();
            CreateMap<CandidateTypeModel, CandidateTypeN>();

            CreateMap<ControlTypeN, QuestionnaireControlTypeModel>();
            CreateMap<QuestionnaireControlTypeModel, ControlTypeN>();

            CreateMap<CrmFormT, CrmFormModel>();
            CreateMap<CrmFormModel, CrmFormT>();

            CreateMap<CultureInfoN, CultureInfoModel>();
            CreateMap<CultureInfoModel, CultureInfoN>();

            // Donor type, weight and state come from their navigations, through the DonTypeN,
            // DonWeightN and StateNT pairs.
            CreateMap<DonT, DonorModel>()
                .ForMember(dest => dest.DonorType, opt => opt.MapFrom(src => src.DonTypeKNavigation))
                .ForMember(dest => dest.DonorWeight, opt => opt.MapFrom(src => src.DonWeightKNavigation))
                .ForMember(dest => dest.USState, opt => opt.MapFrom(src => src.StateKNavigation));
            
            // No renames back, so the three navigations are not set from the model; only
            // same-named members are copied.
            CreateMap<DonorModel, DonT>();

            // The record holds the key as DonPrevSearchT1, so name matching would miss it.
            CreateMap<DonPrevSearchT, DonorPreviousSearchModel>()
                .ForMember(dest => dest.DonPrevSearchK, opt => opt.MapFrom(src => src.DonPrevSearchT1));
            // The reverse map has no matching rename, so DonPrevSearchT1 is not written from
            // DonPrevSearchK when a model is mapped back.
            CreateMap<DonorPreviousSearchModel, DonPrevSearchT>();

            CreateMap<DonTypeN, DonorTypeModel>();
            CreateMap<DonorTypeModel, DonTypeN>();

            CreateMap<DonWeightN, DonorWeightModel>();
            CreateMap<DonorWeightModel, DonWeightN>();

            CreateMap<ElecTypeN, ElectionTypeModel>();
            CreateMap<ElectionTypeModel, ElecTypeN>();

            // Four renames: election type, political party from PublishPartyKNavigation, state,
            // and language rows.
            CreateMap<ElecT, ElectionModel>()
                .ForMember(dest => dest.ElectionType, opt => opt.MapFrom(src => src.ElecTypeKNavigation))
                .ForMember(dest => dest.PoliticalParty, opt => opt.MapFrom(src => src.PublishPartyKNavigation))
                .ForMember(dest => dest.USState, opt => opt.MapFrom(src => src.StateKNavigation))
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.ElecLs));
                
            // Only the language rows go back; the type, party and state navigations are not set
            // from the model.
            CreateMap<ElectionModel, ElecT>()
                .ForMember(dest => dest.ElecLs, opt => opt.MapFrom(src => src.Languages));
                
            // Three slots: TranslationDataT is the alert, T1 the note, and
            // TranslationDataTNavigation the presidential note.
            CreateMap<ElecL, ElectionLanguageModel>()
                .ForMember(dest => dest.TranslationElecAlertData, opt => opt.MapFrom(src => src.TranslationDataT))
                .ForMember(dest => dest.TranslationElecNoteData, opt => opt.MapFrom(src => src.TranslationDataT1))
                .ForMember(dest => dest.TranslationElecPresidentialNoteData, opt => opt.MapFrom(src => src.TranslationDataTNavigation));
                
            CreateMap<ElectionLanguageModel, ElecL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationElecAlertData))
                .ForMember(dest => dest.TranslationDataT1, opt => opt.MapFrom(src => src.TranslationElecNoteData))
                .ForMember(dest => dest.TranslationDataTNavigation, opt => opt.MapFrom(src => src.TranslationElecPresidentialNoteData));

            // One-way map copied by name only, with no reverse pair.
            CreateMap<ElecT, ElectionLinkRecord>();

            CreateMap<ElecPublishTypeN, ElecPublishTypeModel>();
            CreateMap<ElecPublishTypeModel, ElecPublishTypeN>();

            CreateMap<EmailCatN, EmailCategoryModel>();
            CreateMap<EmailCategoryModel, EmailCatN>();

            CreateMap<EmailIfPersIsN, EmailIfPersonIsModel>();
            CreateMap<EmailIfPersonIsModel, EmailIfPersIsN>();

            CreateMap<EmailSendToN, EmailSendToModel>();
            CreateMap<EmailSendToModel, EmailSendToN>();

            CreateMap<EmailSubsTypeN, EmailSubstitutionTypeModel>();
            CreateMap<EmailSubstitutionTypeModel, EmailSubsTypeN>();

            // EmailSubstitutionType comes from TypeKNavigation, the navigation on the code record.
            CreateMap<EmailSubsCodeN, EmailSubstitutionCodeModel>()
                .ForMember(dest => dest.EmailSubstitutionType, opt => opt.MapFrom(src => src.TypeKNavigation));
            
            CreateMap<EmailSubstitutionCodeModel, EmailSubsCodeN>();

            // The four navigations are read but not written back: the key columns carry the links.
            CreateMap<EmailTemplateT, EmailTemplateModel>()
                .ForMember(dest => dest.EmailCategory, opt => opt.MapFrom(src => src.EmailCatKNavigation))
                .ForMember(dest => dest.Event, opt => opt.MapFrom(src => src.EventKNavigation))
                .ForMember(dest => dest.IfPersIs, opt => opt.MapFrom(src => src.IfPersIsKNavigation))
                .ForMember(dest => dest.SendTo, opt => opt.MapFrom(src => src.SendToKNavigation));
            
            // Ignore also removes these four members from AutoMapper's configuration validation,
            // so an unmatched navigation is not reported there.
            CreateMap<EmailTemplateModel, EmailTemplateT>()
                .ForMember(dest => dest.EmailCatKNavigation, opt => opt.Ignore())
                .ForMember(dest => dest.EventKNavigation, opt => opt.Ignore())
                .ForMember(dest => dest.IfPersIsKNavigation, opt => opt.Ignore())
                .ForMember(dest => dest.SendToKNavigation, opt => opt.Ignore());

            // Endorser partner and weight come from VgPartnerKNavigation and WeightKNavigation;
            // the weight arrives in the model as VoteRatingWeight.
            CreateMap<EndorserT, EndorserModel>()
                .ForMember(dest => dest.Partner, opt => opt.MapFrom(src => src.VgPartnerKNavigation))
                .ForMember(dest => dest.VoteRatingWeight, opt => opt.MapFrom(src => src.WeightKNavigation));

            CreateMap<EndorserModel, EndorserT>();

            // A second endorser shape with the same two renames plus the ballot measure links,
            // each converted through a BallotMeasureEndorserR pair.
            CreateMap<EndorserT, EndorserBallotMeasureModel>()
                .ForMember(dest => dest.Partner, opt => opt.MapFrom(src => src.VgPartnerKNavigation))
                .ForMember(dest => dest.VoteRatingWeight, opt => opt.MapFrom(src => src.WeightKNavigation))
                .ForMember(dest => dest.BallotMeasureEndorserLinks, opt => opt.MapFrom(src => src.BallotMeasureEndorserRs));
            
            // No renames back, so the partner, weight and ballot measure links are not set from
            // this model.
            CreateMap<EndorserBallotMeasureModel, EndorserT>();
                

            // A candidate endorsement link fills Candidate from CanKNavigation and Endorser from
            // EndorserKNavigation; the reverse pair copies by name only.
            CreateMap<EndorserR, EndorserCandidateLink>()
                .ForMember(dest => dest.Candidate, opt => opt.MapFrom(src => src.CanKNavigation))
                .ForMember(dest => dest.Endorser, opt => opt.MapFrom(src => src.EndorserKNavigation));

            CreateMap<EndorserCandidateLink, EndorserR>();

            CreateMap<EventN, EventModel>();
            CreateMap<EventModel, EventN>();

            CreateMap<ExportSubscriberT, ExportSubscriberModel>();
            CreateMap<ExportSubscriberModel, ExportSubscriberT>();

            CreateMap<ExportClientT, ExportClientModel>();
            CreateMap<ExportClientModel, ExportClientT>();

            // Candidate grades carry language rows, each with four translated texts.
            CreateMap<GradeCanN, CandidateGradeModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.GradeCanLs));

            CreateMap<CandidateGradeModel, GradeCanN>()
                .ForMember(dest => dest.GradeCanLs, opt => opt.MapFrom(src => src.Languages));

            // TranslationDataT is the description, T1 the judicial meaning, T2 the meaning, and
            // TranslationDataTNavigation the judicial description.
            CreateMap<GradeCanL, CandidateGradeLanguageModel>()
                .ForMember(dest => dest.TranslationDescriptionData, opt => opt.MapFrom(src => src.TranslationDataT))
                .ForMember(dest => dest.TranslationJudicialMeaningData, opt => opt.MapFrom(src => src.TranslationDataT1))
                .ForMember(dest => dest.TranslationMeaningData, opt => opt.MapFrom(src => src.TranslationDataT2))
                .ForMember(dest => dest.TranslationJudicialDescriptionData, opt => opt.MapFrom(src => src.TranslationDataTNavigation));
            
            // Mirror of the grade slots; both lists must stay in step.
            CreateMap<CandidateGradeLanguageModel, GradeCanL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationDescriptionData))
                .ForMember(dest => dest.TranslationDataT1, opt => opt.MapFrom(src => src.TranslationJudicialMeaningData))
                .ForMember(dest => dest.TranslationDataT2, opt => opt.MapFrom(src => src.TranslationMeaningData))
                .ForMember(dest => dest.TranslationDataTNavigation, opt => opt.MapFrom(src => src.TranslationJudicialDescriptionData));

            // Issue articles rename only their language rows; the six texts per row are mapped
            // below.
            CreateMap<IssueArticleT, IssueArticleModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.IssueArticleLs));
            
            CreateMap<IssueArticleModel, IssueArticleT>()
                .ForMember(dest => dest.IssueArticleLs, opt => opt.MapFrom(src => src.Languages));

            // TranslationDataT is the Bible verse, T1 and T2 the two party platforms, T3 the
            // title, T4 the what-the-Bible text, and TranslationDataTNavigation the body.
            CreateMap<IssueArticleL, IssueArticleLanguageModel>()
                .ForMember(dest => dest.TranslationBibleVerseData, opt => opt.MapFrom(src => src.TranslationDataT))
                .ForMember(dest => dest.TranslationDemocraticPartyPlatformData, opt => opt.MapFrom(src => src.TranslationDataT1))
                .ForMember(dest => dest.TranslationRepublicanPartyPlatformData, opt => opt.MapFrom(src => src.TranslationDataT2))
                .ForMember(dest => dest.TranslationTitleData, opt => opt.MapFrom(src => src.TranslationDataT3))
                .ForMember(dest => dest.TranslationWhatTheBibleData, opt => opt.MapFrom(src => src.TranslationDataT4))
                .ForMember(dest => dest.TranslationBodyData, opt => opt.MapFrom(src => src.TranslationDataTNavigation));
            
            CreateMap<IssueArticleLanguageModel, IssueArticleL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationBibleVerseData))
                .ForMember(dest => dest.TranslationDataT1, opt => opt.MapFrom(src => src.TranslationDemocraticPartyPlatformData))
                .ForMember(dest => dest.TranslationDataT2, opt => opt.MapFrom(src => src.TranslationRepublicanPartyPlatformData))
                .ForMember(dest => dest.TranslationDataT3, opt => opt.MapFrom(src => src.TranslationTitleData))
                .ForMember(dest => dest.TranslationDataT4, opt => opt.MapFrom(src => src.TranslationWhatTheBibleData))
                .ForMember(dest => dest.TranslationDataTNavigation, opt => opt.MapFrom(src => src.TranslationBodyData));

            CreateMap<LogPubRunT, LogPubRunModel>();
            CreateMap<LogPubRunModel, LogPubRunT>();

            // A log entry brings its run through the LogPubRunT pair, so the run's own fields come
            // along when the navigation is loaded.
            CreateMap<LogPubT, LogPubModel>()
                .ForMember(dest => dest.LogPubRun, opt => opt.MapFrom(src => src.LogPubRunKNavigation));
            
            CreateMap<LogPubModel, LogPubT>();

            // The signup form round-trips in both directions through the SignupFormT pair below.
            CreateMap<MarketingEventT, MarketingEventModel>()
                .ForMember(dest => dest.SignupForm, opt => opt.MapFrom(src => src.SignupFormKNavigation));
            
            CreateMap<MarketingEventModel, MarketingEventT>()
                .ForMember(dest => dest.SignupFormKNavigation, opt => opt.MapFrom(src => src.SignupForm));

            // SignedIn and WorkingOn come from two navigations; the reverse pair sets neither.
            CreateMap<MostRecentlyViewedT, MostRecentlyViewedModel>()
                .ForMember(dest => dest.SignedIn, opt => opt.MapFrom(src => src.SignedInKNavigation))
                .ForMember(dest => dest.WorkingOn, opt => opt.MapFrom(src => src.WorkingOnKNavigation));
            
            CreateMap<MostRecentlyViewedModel, MostRecentlyViewedT>();
            
            // A note carries author, candidate, question and language rows; only the language rows
            // are renamed back in the reverse map.
            CreateMap<NoteT, NoteModel>()
                .ForMember(dest => dest.Author, opt => opt.MapFrom(src => src.AuthKNavigation))
                .ForMember(dest => dest.Candidate, opt => opt.MapFrom(src => src.CanKNavigation))
                .ForMember(dest => dest.Question, opt => opt.MapFrom(src => src.QuesKNavigation))
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.NoteLs));
            
            CreateMap<NoteModel, NoteT>()
                .ForMember(dest => dest.NoteLs, opt => opt.MapFrom(src => src.Languages));

            CreateMap<NoteL, NoteLanguageModel>()
                .ForMember(dest => dest.TranslationNoteTextData, opt => opt.MapFrom(src => src.TranslationDataT));
            
            CreateMap<NoteLanguageModel, NoteL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationNoteTextData));

            // A grade override brings its candidate, election, grade and partner. CandidateGrade
            // uses the CandidateGrade pair above, so its translated texts come with it.
            CreateMap<PartnerGrOverT, PartnerGradeOverrideModel>()
                .ForMember(dest => dest.Candidate, opt => opt.MapFrom(src => src.CanKNavigation))
                .ForMember(dest => dest.Election, opt => opt.MapFrom(src => src.ElecKNavigation))
                .ForMember(dest => dest.CandidateGrade, opt => opt.MapFrom(src => src.GradeKNavigation))
                .ForMember(dest => dest.Partner, opt => opt.MapFrom(src => src.PartnerKNavigation));
            
            CreateMap<PartnerGradeOverrideModel, PartnerGrOverT>();

            CreateMap<ImportanceN, EndorserImportanceModel>();
            CreateMap<EndorserImportanceModel, ImportanceN>();

            CreateMap<EndorserStatusN, EndorserStatusModel>();
            CreateMap<EndorserStatusModel, EndorserStatusN>();

            CreateMap<PacMarkerT, PacMarkerModel>();
            CreateMap<PacMarkerModel, PacMarkerT>();

            CreateMap<PersTypeN, PersonTypeModel>();
            CreateMap<PersonTypeModel, PersTypeN>();

            CreateMap<PostcardPagenamN, PostcardPagenamModel>();
            CreateMap<PostcardPagenamModel, PostcardPagenamN>();

            CreateMap<PostCardPremiumTypeN, PostCardPremiumTypeModel>();
            CreateMap<PostCardPremiumTypeModel, PostCardPremiumTypeN>();

            // Postcard types form a chain: a creative holds a landing page, which holds a premium,
            // which holds a premium type. Each forward map renames one step, so loading every
            // navigation gives the whole chain.
            CreateMap<PostCardPremiumT, PostCardPremiumModel>()
                .ForMember(dest => dest.PostCardPremiumType, opt => opt.MapFrom(src => src.PostCardPremiumTypeKNavigation));
            
            CreateMap<PostCardPremiumModel, PostCardPremiumT>();

            // The landing page's premium round-trips, unlike the premium's type, which has no
            // reverse rename.
            CreateMap<PostCardLandingPageT, PostCardLandingPageModel>()
                .ForMember(dest => dest.PostCardPremium, opt => opt.MapFrom(src => src.PostCardPremiumKNavigation));
            
            CreateMap<PostCardLandingPageModel, PostCardLandingPageT>()
                .ForMember(dest => dest.PostCardPremiumKNavigation, opt => opt.MapFrom(src => src.PostCardPremium));

            // Both navigations of a creative are renamed in each direction, so a nested model is
            // written back as record objects.
            CreateMap<PostCardCreativeT, PostCardCreativeModel>()
                .ForMember(dest => dest.PostcardPagename, opt => opt.MapFrom(src => src.PostcardPagenamKNavigation))
                .ForMember(dest => dest.PostCardLandingPage, opt => opt.MapFrom(src => src.PostCardLandingPageKNavigation));
            
            CreateMap<PostCardCreativeModel, PostCardCreativeT>()
                .ForMember(dest => dest.PostcardPagenamKNavigation, opt => opt.MapFrom(src => src.PostcardPagename))
                .ForMember(dest => dest.PostCardLandingPageKNavigation, opt => opt.MapFrom(src => src.PostCardLandingPage));

            CreateMap<PostCardMailingAddressT, PostCardMailingAddressModel>();
            CreateMap<PostCardMailingAddressModel, PostCardMailingAddressT>();

            // Office levels follow the usual language pattern with one text slot per row.
            CreateMap<OfficeLevelN, PoliticalOfficeLevelModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.OfficeLevelLs));

            CreateMap<PoliticalOfficeLevelModel, OfficeLevelN>()
                .ForMember(dest => dest.OfficeLevelLs, opt => opt.MapFrom(src => src.Languages));

            CreateMap<OfficeLevelL, PoliticalOfficeLevelLanguageModel>()
                .ForMember(dest => dest.TranslationTextData, opt => opt.MapFrom(src => src.TranslationDataT));
            
            CreateMap<PoliticalOfficeLevelLanguageModel, OfficeLevelL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationTextData));

            CreateMap<OfficeTypeN, PoliticalOfficeTypeModel>();
            CreateMap<PoliticalOfficeTypeModel, OfficeTypeN>();

            // Questionnaire comes from SurveyKNavigation through the SurveyT pair, so its
            // OfficeCount is computed there from the survey's offices.
            CreateMap<OfficeT, PoliticalOfficeModel>()
                .ForMember(dest => dest.Election, opt => opt.MapFrom(src => src.ElecKNavigation))
                .ForMember(dest => dest.PoliticalOfficeLevel, opt => opt.MapFrom(src => src.OfficeLevelKNavigation))
                .ForMember(dest => dest.PoliticalOfficeType, opt => opt.MapFrom(src => src.OfficeTypeKNavigation))
                .ForMember(dest => dest.Questionnaire, opt => opt.MapFrom(src => src.SurveyKNavigation))
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.OfficeLs));
            
            // Only language rows are renamed back; election, level, type and questionnaire are not
            // set from the model.
            CreateMap<PoliticalOfficeModel, OfficeT>()
                .ForMember(dest => dest.OfficeLs, opt => opt.MapFrom(src => src.Languages));

            // The single slot TranslationDataT holds the office level alert text.
            CreateMap<OfficeL, PoliticalOfficeLanguageModel>()
                .ForMember(dest => dest.TranslationOfficeLevelAlertData, opt => opt.MapFrom(src => src.TranslationDataT));
            
            CreateMap<PoliticalOfficeLanguageModel, OfficeL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationOfficeLevelAlertData));

            // Election and state come from their navigations; the reverse pair writes neither.
            CreateMap<PanelT, PanelModel>()
                .ForMember(dest => dest.Election, opt => opt.MapFrom(src => src.ElecKNavigation))
                .ForMember(dest => dest.USState, opt => opt.MapFrom(src => src.StateKNavigation));

            CreateMap<PanelModel, PanelT>();
            
            // Each panel member exposes its person, converted through the PersT pair below with
            // all of its nested members.
            CreateMap<PanelMemRT, PanelMemberModel>()
                .ForMember(dest => dest.Person, opt => opt.MapFrom(src => src.PersKNavigation));

            CreateMap<PanelMemberModel, PanelMemRT>();

            // BallotMeasureSup is read from PropositionSup and renamed back in the reverse map, so
            // that flag round-trips.
            CreateMap<PartnerT, PartnerModel>()
                .ForMember(dest => dest.PartnerType, opt => opt.MapFrom(src => src.PartnerTypeKNavigation))
                .ForMember(dest => dest.USState, opt => opt.MapFrom(src => src.StateKNavigation))
                .ForMember(dest => dest.BallotMeasureSup, opt => opt.MapFrom(src => src.PropositionSup));

            CreateMap<PartnerModel, PartnerT>()
                .ForMember(dest => dest.PropositionSup, opt => opt.MapFrom(src => src.BallotMeasureSup));

            CreateMap<PartnerTypeN, PartnerTypeModel>();
            CreateMap<PartnerTypeModel, PartnerTypeN>();

            CreateMap<PartyN, PoliticalPartyModel>();
            CreateMap<PoliticalPartyModel, PartyN>();

            // Question answers rename their language rows and tag links; both are renamed back, so
            // both round-trip.
            CreateMap<QuestionAnswerN, QuestionAnswerModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.QuestionAnswerLs))
                .ForMember(dest => dest.QuestionAnswerTagLinks, opt => opt.MapFrom(src => src.QuestionAnswerTagQuestionAnswerRs));

            CreateMap<QuestionAnswerModel, QuestionAnswerN>()
                .ForMember(dest => dest.QuestionAnswerLs, opt => opt.MapFrom(src => src.Languages))
                .ForMember(dest => dest.QuestionAnswerTagQuestionAnswerRs, opt => opt.MapFrom(src => src.QuestionAnswerTagLinks));
            
            CreateMap<QuestionAnswerTagT, QuestionAnswerTagModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.QuestionAnswerTagLs));

            CreateMap<QuestionAnswerTagModel, QuestionAnswerTagT>()
                .ForMember(dest => dest.QuestionAnswerTagLs, opt => opt.MapFrom(src => src.Languages));

            // TranslationDataT holds the answer and TranslationDataTNavigation the question, the
            // reverse of the order the member names might suggest.
            CreateMap<QuestionAnswerL, QuestionAnswerLanguageModel>()
                .ForMember(dest => dest.TranslationAnswerData, opt => opt.MapFrom(src => src.TranslationDataT))
                .ForMember(dest => dest.TranslationQuestionData, opt => opt.MapFrom(src => src.TranslationDataTNavigation));
           
            CreateMap<QuestionAnswerLanguageModel, QuestionAnswerL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationAnswerData))
                .ForMember(dest => dest.TranslationDataTNavigation, opt => opt.MapFrom(src => src.TranslationQuestionData));

            CreateMap<QuestionAnswerTagL, QuestionAnswerTagLanguageModel>()
                .ForMember(dest => dest.TranslationTextData, opt => opt.MapFrom(src => src.TranslationDataT));
            CreateMap<QuestionAnswerTagLanguageModel, QuestionAnswerTagL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationTextData));

            // Each tag link carries its tag, and the reverse rename sets the tag navigation from
            // the model.
            CreateMap<QuestionAnswerTagQuestionAnswerR, QuestionAnswerTagQuestionAnswerLink>()
                .ForMember(dest => dest.QuestionAnswerTag, opt => opt.MapFrom(src => src.QuestionAnswerTagKNavigation));
            
            CreateMap<QuestionAnswerTagQuestionAnswerLink, QuestionAnswerTagQuestionAnswerR>()
                .ForMember(dest => dest.QuestionAnswerTagKNavigation, opt => opt.MapFrom(src => src.QuestionAnswerTag));

            // The term type comes from its navigation; the reverse pair does not write it.
            CreateMap<QuestionnaireAgreementTermT, QuestionnaireAgreementTermModel>()
                .ForMember(dest => dest.QuestionnaireAgreementTermType, opt => opt.MapFrom(src => src.QuestionnaireAgreementTermTypeKNavigation));

            CreateMap<QuestionnaireAgreementTermModel, QuestionnaireAgreementTermT>();

            CreateMap<QuestionnaireAgreementTermTypeN, QuestionnaireAgreementTermTypeModel>();
            CreateMap<QuestionnaireAgreementTermTypeModel, QuestionnaireAgreementTermTypeN>();

            // The source here is the key member QuestionnaireAgreementTermTypeK, not a navigation,
            // so the model member receives whatever the key converts to rather than a loaded type
            // object.
            CreateMap<QuestionnaireContentT, QuestionnaireContentModel>()
                .ForMember(dest => dest.QuestionnaireAgreementTermType, opt => opt.MapFrom(src => src.QuestionnaireAgreementTermTypeK));
            // Writes the key member back from the same model member, so this pair round-trips.
            CreateMap<QuestionnaireContentModel, QuestionnaireContentT>()
                .ForMember(dest => dest.QuestionnaireAgreementTermTypeK, opt => opt.MapFrom(src => src.QuestionnaireAgreementTermType));

            // A report result exposes its person through the full PersT pair.
            CreateMap<ReportResultT, ReportResultModel>()
                .ForMember(dest => dest.Person, opt => opt.MapFrom(src => src.PersKNavigation));
            
            CreateMap<ReportResultModel, ReportResultT>();

            // Spanish and English signup forms come from two separate navigations and are renamed
            // back, so both round-trip.
            CreateMap<SignupFormLocationN, SignupFormLocationModel>()
                .ForMember(dest => dest.SignupFormEs, opt => opt.MapFrom(src => src.EsSignupFormKNavigation))
                .ForMember(dest => dest.SignupFormEn, opt => opt.MapFrom(src => src.EnSignupFormKNavigation));

            CreateMap<SignupFormLocationModel, SignupFormLocationN>()
                .ForMember(dest => dest.EsSignupFormKNavigation, opt => opt.MapFrom(src => src.SignupFormEs))
                .ForMember(dest => dest.EnSignupFormKNavigation, opt => opt.MapFrom(src => src.SignupFormEn));

            
            // Both email templates are converted through the EmailTemplateT pair above, which
            // brings their category, event and recipients if those were loaded.
            CreateMap<SignupFormT, SignupFormModel>()
                .ForMember(dest => dest.NewSubscriberEmailTemplate, opt => opt.MapFrom(src => src.NewSubscriberEmailTemplateKNavigation))
                .ForMember(dest => dest.UpdateSubscriberEmailTemplate, opt => opt.MapFrom(src => src.UpdateSubscriberEmailTemplateKNavigation));

            // No renames back, so neither template navigation is set from the model.
            CreateMap<SignupFormModel, SignupFormT>();

            CreateMap<StateNT, USStateModel>();
            CreateMap<USStateModel, StateNT>();

            // Full state election data renames the language rows in both directions.
            CreateMap<StateElectionDataT, USStateElectionDataModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.StateElectionDataLs));

            CreateMap<USStateElectionDataModel, StateElectionDataT>()
                .ForMember(dest => dest.StateElectionDataLs, opt => opt.MapFrom(src => src.Languages));

            // The lite shape is one-way: there is no map from USStateElectionDataLiteModel back to
            // the record.
            CreateMap<StateElectionDataT, USStateElectionDataLiteModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.StateElectionDataLs));

            // TranslationDataT is the state coverage blurb.
            CreateMap<StateElectionDataL, USStateElectionDataLanguageModel>()
                .ForMember(dest => dest.TranslationStateCoverageBlurbData, opt => opt.MapFrom(src => src.TranslationDataT));
            
            CreateMap<USStateElectionDataLanguageModel, StateElectionDataL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationStateCoverageBlurbData));

            // The start date is renamed in each direction, so it round-trips as FirstWorkedOnDate
            // on the model.
            CreateMap<PersSurveyT, PersonQuestionnaireLinkModel>()
                .ForMember(dest => dest.FirstWorkedOnDate, opt => opt.MapFrom(src => src.SureyStartDate));

            CreateMap<PersonQuestionnaireLinkModel, PersSurveyT>()
                .ForMember(dest => dest.SureyStartDate, opt => opt.MapFrom(src => src.FirstWorkedOnDate));

            // OfficeCount is the number of offices loaded into OfficeTs; a survey with three
            // offices gives 3. It depends on that collection being loaded when the survey is
            // mapped.
            CreateMap<SurveyT, QuestionnaireModel>()
                .ForMember(dest => dest.QuestionLinks, opt => opt.MapFrom(src => src.SurveyQuesRs))
                .ForMember(dest => dest.PersonQuestionnaireLinks, opt => opt.MapFrom(src => src.PersSurveyTs))
                .ForMember(dest => dest.OfficeCount, opt => opt.MapFrom(src => src.OfficeTs.Count));
            
            // No renames back, so question links and person links are not written from the model;
            // OfficeCount has no record counterpart.
            CreateMap<QuestionnaireModel, SurveyT>();

            // Category is read two levels down, through the question's own category navigation, so
            // both the question and its category must be loaded for it to be set.
            CreateMap<SurveyQuesR, QuestionnaireQuestionLinkModel>()
                .ForMember(dest => dest.Question, opt => opt.MapFrom(src => src.QuesKNavigation))
                .ForMember(dest => dest.Category, opt => opt.MapFrom(src => src.QuesKNavigation.CategoryKNavigation));

            CreateMap<QuestionnaireQuestionLinkModel, SurveyQuesR>();

            // A question brings its language rows, category and answer type; only the language
            // rows are renamed back.
            CreateMap<QuesT, QuestionnaireQuestionModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.QuesLs))
                .ForMember(dest => dest.Category, opt => opt.MapFrom(src => src.CategoryKNavigation))
                .ForMember(dest => dest.AnswerType, opt => opt.MapFrom(src => src.AnsTypeKNavigation));

            CreateMap<QuestionnaireQuestionModel, QuesT>()
                .ForMember(dest => dest.QuesLs, opt => opt.MapFrom(src => src.Languages));
            
            // TranslationDataT is the empty-answer message and TranslationDataTNavigation the
            // question text itself.
            CreateMap<QuesL, QuestionnaireQuestionLanguageModel>()
                .ForMember(dest => dest.TranslationEmptyMsgData, opt => opt.MapFrom(src => src.TranslationDataT))
                .ForMember(dest => dest.TranslationTextData, opt => opt.MapFrom(src => src.TranslationDataTNavigation));
            
            CreateMap<QuestionnaireQuestionLanguageModel, QuesL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationEmptyMsgData))
                .ForMember(dest => dest.TranslationDataTNavigation, opt => opt.MapFrom(src => src.TranslationTextData));

            // The question record also converts to a section weight shape, sharing only the
            // language rename.
            CreateMap<QuesT, SectionWeightModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.QuesLs));

            CreateMap<SectionWeightModel, QuesT>()
                .ForMember(dest => dest.QuesLs, opt => opt.MapFrom(src => src.Languages));

            // Answers rename their language rows both ways; each row holds one answer text slot.
            CreateMap<AnsT, QuestionnaireAnswerModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.AnsLs));
            
            CreateMap<QuestionnaireAnswerModel, AnsT>()
                .ForMember(dest => dest.AnsLs, opt => opt.MapFrom(src => src.Languages));

            CreateMap<AnsL, QuestionnaireAnswerLanguageModel>()
                .ForMember(dest => dest.TranslationAnsTextData, opt => opt.MapFrom(src => src.TranslationDataT));

            CreateMap<QuestionnaireAnswerLanguageModel, AnsL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationAnsTextData));

            // Each person role link carries its role, so a person's roles arrive with their
            // authorizations when those are loaded.
            CreateMap<PersAuthorizationRoleR, PersAuthorizationRoleLinkModel>()
                .ForMember(dest => dest.AuthorizationRole, opt => opt.MapFrom(src => src.AuthorizationRoleKNavigation));

            CreateMap<PersAuthorizationRoleLinkModel, PersAuthorizationRoleR>()
                .ForMember(dest => dest.AuthorizationRoleKNavigation, opt => opt.MapFrom(src => src.AuthorizationRole));

            CreateMap<PersActiveTypeN, PersActiveTypeModel>();
            CreateMap<PersActiveTypeModel, PersActiveTypeN>();

            CreateMap<PersRecordTypeN, PersRecordTypeModel>();
            CreateMap<PersRecordTypeModel, PersRecordTypeN>();

            CreateMap<StaffOnboardingStatusN, StaffOnboardingStatusModel>();
            CreateMap<StaffOnboardingStatusModel, StaffOnboardingStatusN>();

            CreateMap<StaffPositionN, StaffPositionModel>();
            CreateMap<StaffPositionModel, StaffPositionN>();

            // Person is the widest map. Every navigation is renamed explicitly, and the three
            // nullable flags are read through .Value, so those nullable columns need a value on
            // every row mapped.
            CreateMap<PersT, PersonModel>()
                .ForMember(dest => dest.PrimaryRace, opt => opt.MapFrom(src => src.RaceKNavigation))
                .ForMember(dest => dest.SecondaryRace, opt => opt.MapFrom(src => src.RaceSecKNavigation))
                .ForMember(dest => dest.RaceWon, opt => opt.MapFrom(src => src.RaceWonKNavigation))
                .ForMember(dest => dest.Party, opt => opt.MapFrom(src => src.PartyKNavigation))
                .ForMember(dest => dest.Partner, opt => opt.MapFrom(src => src.PartnerKNavigation))
                .ForMember(dest => dest.USState, opt => opt.MapFrom(src => src.StateKNavigation))
                .ForMember(dest => dest.Training, opt => opt.MapFrom(src => src.TrainingKNavigation))
                .ForMember(dest => dest.Addresses, opt => opt.MapFrom(src => src.AddrTs))
                .ForMember(dest => dest.PersonQuestionnaireLinks, opt => opt.MapFrom(src => src.PersSurveyTs))
                .ForMember(dest => dest.QuestionnaireAnswers, opt => opt.MapFrom(src => src.AnsTs))
                .ForMember(dest => dest.PhoneToUseType, opt => opt.MapFrom(src => src.PhoneToUseTypeKNavigation))
                .ForMember(dest => dest.PhonePermanentType, opt => opt.MapFrom(src => src.PhonePermanentTypeKNavigation))
                .ForMember(dest => dest.EmailToUseType, opt => opt.MapFrom(src => src.EmailToUseTypeKNavigation))
                .ForMember(dest => dest.EmailPermanentType, opt => opt.MapFrom(src => src.EmailPermanentTypeKNavigation))
                .ForMember(dest => dest.NeverContactAgain, opt => opt.MapFrom(src => src.NeverContactAgain.Value))
                .ForMember(dest => dest.AuthorizationRoles, opt => opt.MapFrom(src => src.PersAuthorizationRoleRs))
                .ForMember(dest => dest.Deceased, opt => opt.MapFrom(src => src.Deceased.Value))
                .ForMember(dest => dest.CandidateOnBallot, opt => opt.MapFrom(src => src.CandidateOnBallot.Value))
                .ForMember(dest => dest.PersActiveType, opt => opt.MapFrom(src => src.PersActiveTypeKNavigation))
                .ForMember(dest => dest.PersRecordType, opt => opt.MapFrom(src => src.PersRecordTypeKNavigation))
                .ForMember(dest => dest.CandidateType, opt => opt.MapFrom(src => src.CandidateTypeKNavigation))
                .ForMember(dest => dest.StaffOnboardingStatus, opt => opt.MapFrom(src => src.StaffOnboardingStatusKNavigation))
                .ForMember(dest => dest.StaffPosition, opt => opt.MapFrom(src => src.StaffPositionKNavigation))
                .ForMember(dest => dest.PersUrlTypes, opt => opt.MapFrom(src => src.PersUrlTypeRs))
                .ForMember(dest => dest.RunningMate, opt => opt.MapFrom(src => src.RunningMateCanKNavigation))
                .AfterMap((s, d) => {
                    // AfterMap runs after every member above has been set. If the running mate
                    // came through but has key 0, it is treated as no running mate: a person whose
                    // mate resolved to an object with PersK 0 ends with RunningMate null, so
                    // callers only need a null check.
                    if (d.RunningMate != null && d.RunningMate.PersK == 0) {
                        d.RunningMate = null;
                    }
                });
            
            // Only addresses and URL links are renamed back. The other renamed members, such as
            // races, roles, questionnaire links and answers, are not written from the model.
            CreateMap<PersonModel, PersT>()
                .ForMember(dest => dest.AddrTs, opt => opt.MapFrom(src => src.Addresses))
                .ForMember(dest => dest.PersUrlTypeRs, opt => opt.MapFrom(src => src.PersUrlTypes));
            
            // Profile images copy by name in both directions.
            CreateMap<PersProfileImageT, ProfileImageModel>();

            CreateMap<ProfileImageModel, PersProfileImageT>();

            // UrlTypeName is copied from the name of the URL type. That needs
            // UrlTypeKNavigation to be loaded for the name to come through.
            CreateMap<PersUrlTypeR, PersUrlTypeLinkModel>()
                .ForMember(dest => dest.UrlType, opt => opt.MapFrom(src => src.UrlTypeKNavigation))
                .ForMember(dest => dest.UrlTypeName, opt => opt.MapFrom(src => src.UrlTypeKNavigation.UrlTypeName));
            
            // UrlTypeName has no reverse mapping; only the nested UrlType is written back to the
            // navigation.
            CreateMap<PersUrlTypeLinkModel, PersUrlTypeR>()
                .ForMember(dest => dest.UrlTypeKNavigation, opt => opt.MapFrom(src => src.UrlType));

            CreateMap<UrlTypeN, UrlTypeModel>();
            CreateMap<UrlTypeModel, UrlTypeN>();

            // Registers a map between predicate expression types for person records and person
            // models, in both directions. The option skips destination properties whose setters
            // are not public, which on expression types covers their read-only members.
            CreateMap<Expression<Func<PersT, bool>>, Expression<Func<PersonModel, bool>>>()
                .IgnoreAllPropertiesWithAnInaccessibleSetter();

            CreateMap<Expression<Func<PersonModel, bool>>,Expression<Func<PersT, bool>>>()
                .IgnoreAllPropertiesWithAnInaccessibleSetter();

            // The same pair of expression maps for election records and election models.
            CreateMap<Expression<Func<ElecT, bool>>, Expression<Func<ElectionModel, bool>>>()
                .IgnoreAllPropertiesWithAnInaccessibleSetter();

            CreateMap<Expression<Func<ElectionModel, bool>>, Expression<Func<ElecT, bool>>>()
                .IgnoreAllPropertiesWithAnInaccessibleSetter();

            // The same pair of expression maps for office records and office models.
            CreateMap<Expression<Func<OfficeT, bool>>, Expression<Func<PoliticalOfficeModel, bool>>>()
                .IgnoreAllPropertiesWithAnInaccessibleSetter();

            CreateMap<Expression<Func<PoliticalOfficeModel, bool>>, Expression<Func<OfficeT, bool>>>()
                .IgnoreAllPropertiesWithAnInaccessibleSetter();

            // The same pair of expression maps for race records and race models.
            CreateMap<Expression<Func<RaceT, bool>>, Expression<Func<RaceModel, bool>>>()
                .IgnoreAllPropertiesWithAnInaccessibleSetter();

            CreateMap<Expression<Func<RaceModel, bool>>, Expression<Func<RaceT, bool>>>()
                .IgnoreAllPropertiesWithAnInaccessibleSetter();

            // District and Place are exposed both as strings (number and suffix) and as numbers.
            // The reverse map reads only the numeric DistrictInt and PlaceInt, so editing the
            // string form has no effect on save.
            CreateMap<RaceT, RaceModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.RaceLs))
                .ForMember(dest => dest.Office, opt => opt.MapFrom(src => src.OfficeKNavigation))
                .ForMember(dest => dest.Panel, opt => opt.MapFrom(src => src.PanelKNavigation))
                .ForMember(dest => dest.District, opt => opt.MapFrom(src => src.District + src.DistrictSuffix))
                .ForMember(dest => dest.DistrictInt, opt => opt.MapFrom(src => src.District))
                .ForMember(dest => dest.Place, opt => opt.MapFrom(src => src.Place + src.PlaceSuffix))
                .ForMember(dest => dest.PlaceInt, opt => opt.MapFrom(src => src.Place));

            // For a row with District 12 and DistrictSuffix "A", the forward map gives District
            // "12A" and DistrictInt 12. Saving back writes 12 to District, and the suffix is
            // copied back only if the model has a same-named member.
            CreateMap<RaceModel, RaceT>()
                .ForMember(dest => dest.RaceLs, opt => opt.MapFrom(src => src.Languages))
                .ForMember(dest => dest.District, opt => opt.MapFrom(src => src.DistrictInt))
                .ForMember(dest => dest.Place, opt => opt.MapFrom(src => src.PlaceInt));
            
            // TranslationDataT is the race alert text.
            CreateMap<RaceL, RaceLanguageModel>()
                .ForMember(dest => dest.TranslationRaceAlertData, opt => opt.MapFrom(src => src.TranslationDataT));
            
            CreateMap<RaceLanguageModel, RaceL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationRaceAlertData));

            // A question score carries its candidate, panelist and question; the reverse pair
            // writes none of them.
            CreateMap<ScoreQuesT, ScoreQuestionModel>()
                .ForMember(dest => dest.Candidate, opt => opt.MapFrom(src => src.CanKNavigation))
                .ForMember(dest => dest.Panelist, opt => opt.MapFrom(src => src.PanelistKNavigation))
                .ForMember(dest => dest.Question, opt => opt.MapFrom(src => src.QuesKNavigation));
            
            CreateMap<ScoreQuestionModel, ScoreQuesT>();

            // CandidateGrade comes from GradeKNavigation, as in the grade override map.
            CreateMap<ScoreCanT, ScoreCandidateModel>()
                .ForMember(dest => dest.Candidate, opt => opt.MapFrom(src => src.CanKNavigation))
                .ForMember(dest => dest.Panelist, opt => opt.MapFrom(src => src.PanelistKNavigation))
                .ForMember(dest => dest.CandidateGrade, opt => opt.MapFrom(src => src.GradeKNavigation));
            
            // No renames back, so candidate, panelist and grade are not set from the model.
            CreateMap<ScoreCandidateModel, ScoreCanT>();

            CreateMap<StoreItemT, StoreItemModel>();
            CreateMap<StoreItemModel, StoreItemT>();

            CreateMap<TrainingT, TrainingModel>();
            CreateMap<TrainingModel, TrainingT>();

            // WeightK becomes VoteRatingWeightK and is renamed back in the reverse map, so the
            // weight key round-trips even though the weight navigation does not.
            CreateMap<VRatingOrgT, VoteRatingOrganizationModel>()
                .ForMember(dest => dest.USState, opt => opt.MapFrom(src => src.StateKNavigation))
                .ForMember(dest => dest.VoteRatingType, opt => opt.MapFrom(src => src.VRatingTypeKNavigation))
                .ForMember(dest => dest.VoteRatingWeight, opt => opt.MapFrom(src => src.WeightKNavigation))
                .ForMember(dest => dest.VoteRatingWeightK, opt => opt.MapFrom(src => src.WeightK));
            
            CreateMap<VoteRatingOrganizationModel, VRatingOrgT>()
                .ForMember(dest => dest.WeightK, opt => opt.MapFrom(src => src.VoteRatingWeightK));
                
            // A scorecard exposes its organization, which brings its state, type and weight
            // through the pair above.
            CreateMap<VRatingScorecardT, VoteRatingScorecardModel>()
                .ForMember(dest => dest.VoteRatingOrganization, opt => opt.MapFrom(src => src.VRatingOrgKNavigation));
            
            CreateMap<VoteRatingScorecardModel, VRatingScorecardT>();

            // A vote rating carries its candidate, organization and scorecard; the reverse pair
            // sets none of these navigations.
            CreateMap<VRatingRT, VoteRatingModel>()
                .ForMember(dest => dest.Candidate, opt => opt.MapFrom(src => src.CanKNavigation))
                .ForMember(dest => dest.VoteRatingOrganization, opt => opt.MapFrom(src => src.VRatingOrgKNavigation))
                .ForMember(dest => dest.VoteRatingScorecard, opt => opt.MapFrom(src => src.VRatingScorecardKNavigation));
            
            CreateMap<VoteRatingModel, VRatingRT>();

            CreateMap<VRatingTypeN, VoteRatingTypeModel>();
            CreateMap<VoteRatingTypeModel, VRatingTypeN>();

            CreateMap<VRatingGradeN, VoteRatingGradeModel>();
            CreateMap<VoteRatingGradeModel, VRatingGradeN>();

            CreateMap<VRatingWeightN, VoteRatingWeightModel>();
            CreateMap<VoteRatingWeightModel, VRatingWeightN>();

            // The report, parameter, column and property types copy by name in both directions.
            CreateMap<PRIVEMEX_Report, SqlReportModel>();
            CreateMap<SqlReportModel, PRIVEMEX_Report>();

            CreateMap<PRIVEMEX_ReportParameter, SqlReportParameterModel>();
            CreateMap<SqlReportParameterModel, PRIVEMEX_ReportParameter>();

            CreateMap<PRIVEMEX_ReportColumn, SqlReportColumnModel>();
            CreateMap<SqlReportColumnModel, PRIVEMEX_ReportColumn>();

            CreateMap<PRIVEMEX_ReportProperty, SqlReportPropertyModel>();
            CreateMap<SqlReportPropertyModel, PRIVEMEX_ReportProperty>();

            // Translatable tables and fields copy by name; TranslationDataT uses the table pair
            // below.
            CreateMap<TranslatableTableN, TranslatableTableModel>();
            CreateMap<TranslatableTableModel, TranslatableTableN>();

            CreateMap<TranslatableFieldN, TranslatableFieldModel>();
            CreateMap<TranslatableFieldModel, TranslatableFieldN>();

            // Every translated text slot in this profile passes through this pair, so each one
            // carries its culture and translatable table when those navigations are loaded.
            CreateMap<TranslationDataT, TranslationDataModel>()
                .ForMember(dest => dest.CultureInfo, opt => opt.MapFrom(src => src.CultureInfoKNavigation))
                .ForMember(dest => dest.TranslatableTable, opt => opt.MapFrom(src => src.TranslatableTableKNavigation));

            // Both navigations are renamed back, so a translation model with a nested culture and
            // table yields record objects for them.
            CreateMap<TranslationDataModel, TranslationDataT>()
                .ForMember(dest => dest.CultureInfoKNavigation, opt => opt.MapFrom(src => src.CultureInfo))
                .ForMember(dest => dest.TranslatableTableKNavigation, opt => opt.MapFrom(src => src.TranslatableTable));

            // Visitors by Partner by Year

            CreateMap<VisitorsByPartnerYearModel, TVVisitorsByPartnerYearT>();
            // Visitor counts copy by name in both directions.
            CreateMap<TVVisitorsByPartnerYearT, VisitorsByPartnerYearModel>();

            // Voting district suffixes copy by name both ways.
            CreateMap<VotingDistrictSuffixN, VotingDistrictSuffixModel>();
            CreateMap<VotingDistrictSuffixModel, VotingDistrictSuffixN>();

            // The key-value pairs are renamed into the model through the pair below.
            CreateMap<VoterWebContentN, VoterWebContentModel>()
                .ForMember(dest => dest.VoterWebContentKeyValuePairs, opt => opt.MapFrom(src => src.VoterWebContentKeyValuePairNs));

            // No rename back, so VoterWebContentKeyValuePairNs is not filled from the model's
            // pairs.
            CreateMap<VoterWebContentModel, VoterWebContentN>();

            CreateMap<VoterWebContentKeyValuePairN, VoterWebContentKeyValuePairModel>();
            CreateMap<VoterWebContentKeyValuePairModel, VoterWebContentKeyValuePairN>();

            // Weights copy by name in both directions.
            CreateMap<WeightN, WeightModel>();
            CreateMap<WeightModel, WeightN>();

            // Winner statuses follow the language pattern: rows renamed both ways, one text slot
            // each.
            CreateMap<WinnerStatusN, WinnerStatusModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.WinnerStatusLs));

            CreateMap<WinnerStatusModel, WinnerStatusN>()
                .ForMember(dest => dest.WinnerStatusLs, opt => opt.MapFrom(src => src.Languages));

            CreateMap<WinnerStatusL, WinnerStatusLanguageModel>()
                .ForMember(dest => dest.TranslationTextData, opt => opt.MapFrom(src => src.TranslationDataT));
            
            // TranslationTextData goes back into TranslationDataT, the same single slot as the
            // forward map.
            CreateMap<WinnerStatusLanguageModel, WinnerStatusL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationTextData));
        }
    }
}
