/*
 * Registers the AutoMapper pairs that convert database entities (signup forms, state election
 * data, questionnaires, questions, answers, person role links and persons) into the application's
 * model classes, and for most of them back again. Members whose names match are copied by
 * convention; each ForMember call only links a model member to a differently named navigation
 * property or child collection. When a mapped member is itself an entity, AutoMapper uses the
 * matching pair registered here, so nested questionnaire, question, answer and language graphs map
 * in one call.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.MappingProfiles
{
    public partial class VGProfile : Profile
    {
        #region | Constructor |

        /// <summary>
        /// Every mapping is registered when the configuration builds this profile, so a pair must
        /// exist here before Map is called with those types.
        /// </summary>
        public VGProfile()
        {
            #region | Signup Related Mappings |

            // The email template comes from the navigation property, so a signup form loaded
            // without that navigation gives a null EmailTemplate.
            CreateMap<SignupFormT, SignupFormModel>()
                .ForMember(opt => opt.EmailTemplate, opt => opt.MapFrom(src => src.UpdateSubscriberEmailTemplateKNavigation));

            CreateMap<StateElectionDataT, USStateElectionDataModel>()
                .ForMember(opt => opt.Languages, opt => opt.MapFrom(src => src.StateElectionDataLs));


            // This reverse map renames Languages back to StateElectionDataLs, so the language
            // child rows are mapped through the StateElectionDataL pair below.
            CreateMap<USStateElectionDataModel, StateElectionDataT>()
                .ForMember(opt => opt.StateElectionDataLs, opt => opt.MapFrom(src => src.Languages));

            // The lite model draws its Languages from the same StateElectionDataLs collection, and
            // only in the entity-to-model direction.
            CreateMap<StateElectionDataT, USStateElectionDataLiteModel>()
                .ForMember(opt => opt.Languages, opt => opt.MapFrom(src => src.StateElectionDataLs));

            CreateMap<StateElectionDataL, USStateElectionDataLanguageModel>()
                .ForMember(opt => opt.TranslationStateCoverageBlurbData, opt => opt.MapFrom(src => src.TranslationDataT));

            CreateMap<USStateElectionDataLanguageModel, StateElectionDataL>()
                .ForMember(opt => opt.TranslationDataT, opt => opt.MapFrom(src => src.TranslationStateCoverageBlurbData));

            // The source member name differs from SurveyStartDate, so the date is linked by hand.
            // The ForMember after ReverseMap applies only to the model-to-PersSurveyT direction.
            CreateMap<PersSurveyT, PersonQuestionnaireLinkModel>()
                .ForMember(opt => opt.SurveyStartDate, opt => opt.MapFrom(src => src.SureyStartDate))
                .ReverseMap()
                .ForMember(opt => opt.FirstWorkedOnDate, opt => opt.MapFrom(src => src.FirstWorkedOnDate));

            // OfficeCount holds only the number of OfficeTs rows, so no office data reaches the
            // model. For example, a survey with three linked offices gives OfficeCount 3.
            CreateMap<SurveyT, QuestionnaireModel>()
                .ForMember(opt => opt.QuestionLinks, opt => opt.MapFrom(src => src.SurveyQuesRs))
                .ForMember(opt => opt.PersonQuestionnaireLinks, opt => opt.MapFrom(src => src.PersSurveyTs))
                .ForMember(opt => opt.OfficeCount, opt => opt.MapFrom(src => src.OfficeTs.Count));

            // Category is taken two levels deep through the question, so it holds the same
            // category as Question.Category.
            CreateMap<SurveyQuesR, QuestionnaireQuestionLinkModel>()
                .ForMember(opt => opt.Question, opt => opt.MapFrom(src => src.QuesKNavigation))
                .ForMember(opt => opt.Category, opt => opt.MapFrom(src => src.QuesKNavigation.CategoryKNavigation));


            CreateMap<QuesT, QuestionnaireQuestionModel>()
                .ForMember(opt => opt.Languages, opt => opt.MapFrom(src => src.QuesLs))
                .ForMember(opt => opt.Category, opt => opt.MapFrom(src => src.CategoryKNavigation))
                .ForMember(opt => opt.AnswerType, opt => opt.MapFrom(src => src.AnsTypeKNavigation));



            // The reverse direction only renames Languages, so Category and AnswerType are not
            // written back to CategoryKNavigation or AnsTypeKNavigation, which have no same-named
            // source members.
            CreateMap<QuestionnaireQuestionModel, QuesT>()
                .ForMember(opt => opt.QuesLs, opt => opt.MapFrom(src => src.Languages));

            // Each question language row holds two translation links: TranslationDataT goes to the
            // empty-message data and TranslationDataTNavigation to the question text.
            CreateMap<QuesL, QuestionnaireQuestionLanguageModel>()
                .ForMember(opt => opt.TranslationEmptyMsgData, opt => opt.MapFrom(src => src.TranslationDataT))
                .ForMember(opt => opt.TranslationTextData, opt => opt.MapFrom(src => src.TranslationDataTNavigation));

            CreateMap<QuestionnaireQuestionLanguageModel, QuesL>()
                .ForMember(opt => opt.TranslationDataT, opt => opt.MapFrom(src => src.TranslationEmptyMsgData))
                .ForMember(opt => opt.TranslationDataTNavigation, opt => opt.MapFrom(src => src.TranslationTextData));

            // The same QuesT entity also maps to a section weight model, which reuses the QuesLs
            // language rows as its Languages.
            CreateMap<QuesT, SectionWeightModel>()
                .ForMember(opt => opt.Languages, opt => opt.MapFrom(src => src.QuesLs));

            CreateMap<SectionWeightModel, QuesT>()
                .ForMember(opt => opt.QuesLs, opt => opt.MapFrom(src => src.Languages));


            CreateMap<AnsT, QuestionnaireAnswerModel>()
                .ForMember(opt => opt.Languages, opt => opt.MapFrom(src => src.AnsLs));

            CreateMap<QuestionnaireAnswerModel, AnsT>()
                .ForMember(opt => opt.AnsLs, opt => opt.MapFrom(src => src.Languages));

            CreateMap<AnsL, QuestionnaireAnswerLanguageModel>()
                .ForMember(opt => opt.TranslationAnsTextData, opt => opt.MapFrom(src => src.TranslationDataT));

            CreateMap<QuestionnaireAnswerLanguageModel, AnsL>()
                .ForMember(opt => opt.TranslationDataT, opt => opt.MapFrom(src => src.TranslationAnsTextData));


            CreateMap<PersAuthorizationRoleR, PersAuthorizationRoleLinkModel>()
                .ForMember(p => p.AuthorizationRole, opt => opt.MapFrom(src => src.AuthorizationRoleKNavigation)).ReverseMap();

            CreateMap<PersAuthorizationRoleLinkModel, PersAuthorizationRoleR>()
                .ForMember(p => p.AuthorizationRoleKNavigation, opt => opt.MapFrom(src => src.AuthorizationRole));

            // The three race navigations fill Race, Race2 and Race3 in that order. This pair is
            // registered in the entity-to-model direction only.
            CreateMap<PersT, PersonModel>()
                .ForMember(opt => opt.Race, opt => opt.MapFrom(src => src.RaceKNavigation))
                .ForMember(opt => opt.Race2, opt => opt.MapFrom(src => src.RaceSecKNavigation))
                .ForMember(opt => opt.Race3, opt => opt.MapFrom(src => src.RaceWonKNavigation))
                .ForMember(opt => opt.PoliticalParty, opt => opt.MapFrom(src => src.PartyKNavigation))
                .ForMember(opt => opt.Partner, opt => opt.MapFrom(src => src.PartnerKNavigation))
                .ForMember(opt => opt.State, opt => opt.MapFrom(src => src.StateKNavigation))
                .ForMember(opt => opt.Training, opt => opt.MapFrom(src => src.TrainingKNavigation))
                .ForMember(opt => opt.Addresses, opt => opt.MapFrom(src => src.AddrTs))
                .ForMember(opt => opt.PersonQuestionnaireLinks, opt => opt.MapFrom(src => src.PersSurveyTs))
                .ForMember(opt => opt.QuestionnaireAnswers, opt => opt.MapFrom(src => src.AnsTs))
                .ForMember(opt => opt.PhoneToUseType, opt => opt.MapFrom(src => src.PhoneToUseTypeKNavigation));

            #endregion

        }

        #endregion
    }
}
