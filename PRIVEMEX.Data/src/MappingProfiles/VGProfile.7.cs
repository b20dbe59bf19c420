/*
 * Registers AutoMapper maps between database record types and model types for postcards, political
 * offices and their levels, panels, partners, questionnaire answers and tags, report results and
 * signup forms. Most members map by AutoMapper's same-name convention, so only members whose names
 * differ are set here, mostly navigation properties ending in KNavigation and language
 * collections. Collection members such as Languages are converted item by item through the
 * language maps registered beside them, so each parent map needs its item map. Some pairs map both
 * ways, while panels, partners, agreement terms, report results and signup forms map only from
 * record to model.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.MappingProfiles
{
    public partial class VGProfile : Profile
    {
        /// <summary>
        /// AutoMapper runs this constructor when the profile is added to a configuration, so every
        /// map must be registered here before any mapping call uses it.
        /// </summary>
        public VGProfile()
        {

            // The model's PostCardLandingPage feeds the record's PostCardLandingPageT. The reverse
            // map links the same two members, so that landing page is copied back into the
            // model.
            CreateMap<PostCardCreativeModel, PostCardCreativeT>()
                .ForMember(dest => dest.PostCardLandingPageT, opt => opt.MapFrom(src => src.PostCardLandingPage));
            CreateMap<PostCardCreativeT, PostCardCreativeModel>()
                .ForMember(dest => dest.PostCardLandingPage, opt => opt.MapFrom(src => src.PostCardLandingPageT));

            // Languages is filled from OfficeLevelLs one item at a time, using the OfficeLevelL
            // map registered just below.
            CreateMap<OfficeLevelN, PoliticalOfficeLevelModel>()
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.OfficeLevelLs));

            CreateMap<PoliticalOfficeLevelModel, OfficeLevelN>()
                .ForMember(dest => dest.OfficeLevelLs, opt => opt.MapFrom(src => src.Languages));

            CreateMap<OfficeLevelL, PoliticalOfficeLevelLanguageModel>()
                .ForMember(dest => dest.TranslationTextData, opt => opt.MapFrom(src => src.TranslationDataT));
            CreateMap<PoliticalOfficeLevelLanguageModel, OfficeLevelL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationTextData));

            // Each navigation member becomes a nested model, so AutoMapper needs a map registered
            // for each of those nested type pairs as well.
            CreateMap<OfficeT, PoliticalOfficeModel>()
                .ForMember(dest => dest.Election, opt => opt.MapFrom(src => src.ElecKNavigation))
                .ForMember(dest => dest.Level, opt => opt.MapFrom(src => src.OfficeLevelKNavigation))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.OfficeTypeKNavigation))
                .ForMember(dest => dest.Questionnaire, opt => opt.MapFrom(src => src.SurveyKNavigation))
                .ForMember(dest => dest.Languages, opt => opt.MapFrom(src => src.OfficeLs));
            // Only OfficeLs is set explicitly in this direction, so the Election, Level, Type and
            // Questionnaire models are not written back to the record's navigation members.
            CreateMap<PoliticalOfficeModel, OfficeT>()
                .ForMember(dest => dest.OfficeLs, opt => opt.MapFrom(src => src.Languages));

            // The record's TranslationDataT and the model's TranslationOfficeLevelAlertData are
            // linked in both directions, so their names must stay paired here.
            CreateMap<OfficeL, PoliticalOfficeLanguageModel>()
                .ForMember(dest => dest.TranslationOfficeLevelAlertData, opt => opt.MapFrom(src => src.TranslationDataT));
            CreateMap<PoliticalOfficeLanguageModel, OfficeL>()
                .ForMember(dest => dest.TranslationDataT, opt => opt.MapFrom(src => src.TranslationOfficeLevelAlertData));


            // Panel, panel member and partner records map only toward their models; mapping a
            // model back to these records has no registered map.
            CreateMap<PanelT, PanelModel>()
                .ForMember(dest => dest.Election, opt => opt.MapFrom(src => src.ElecKNavigation))
                .ForMember(dest => dest.State, opt => opt.MapFrom(src => src.StateKNavigation));

            CreateMap<PanelMemRT, PanelMemberModel>()
                .ForMember(dest => dest.Person, opt => opt.MapFrom(src => src.PersKNavigation));

            CreateMap<PartnerT, PartnerModel>()
                .ForMember(dest => dest.PartnerType, opt => opt.MapFrom(src => src.PartnerTypeKNavigation))
                .ForMember(dest => dest.State, opt => opt.MapFrom(src => src.StateKNavigation));

            #region Questionnaire


            // Tag links are mapped through the QuestionAnswerTagQuestionAnswerR map below, which
            // in turn resolves each link's tag through the QuestionAnswerTagT map.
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


            // The record holds two translations: TranslationDataT feeds the answer text and
            // TranslationDataTNavigation feeds the question text, so swapping either pair would
            // swap question and answer.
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


            // Each link carries its tag as a nested model in both directions, so the tag's
            // languages are mapped along with it.
            CreateMap<QuestionAnswerTagQuestionAnswerR, QuestionAnswerTagQuestionAnswerLink>()
                .ForMember(dest => dest.QuestionAnswerTag, opt => opt.MapFrom(src => src.QuestionAnswerTagKNavigation));

            CreateMap<QuestionAnswerTagQuestionAnswerLink, QuestionAnswerTagQuestionAnswerR>()
                .ForMember(dest => dest.QuestionAnswerTagKNavigation, opt => opt.MapFrom(src => src.QuestionAnswerTag));

            // The agreement term type comes from the navigation member and is mapped one way only.
            CreateMap<QuestionnaireAgreementTermT, QuestionnaireAgreementTermModel>()
                .ForMember(dest => dest.AgreementTermType, opt => opt.MapFrom(src => src.QuestionnaireAgreementTermTypeKNavigation));
            #endregion

            // Report results map one way, with the person taken from the PersKNavigation member.
            CreateMap<ReportResultT, ReportResultModel>()
                .ForMember(dest => dest.Person, opt => opt.MapFrom(src => src.PersKNavigation));

            // The Es and En navigation members each feed their own form, and the reverse map keeps
            // the same pairing, so swapping either line would cross the two languages.
            CreateMap<SignupFormLocationN, SignupFormLocationModel>()
                .ForMember(dest => dest.SignupFormEs, opt => opt.MapFrom(src => src.EsSignupFormKNavigation))
                .ForMember(dest => dest.SignupFormEn, opt => opt.MapFrom(src => src.EnSignupFormKNavigation));
            CreateMap<SignupFormLocationModel, SignupFormLocationN>()
                .ForMember(dest => dest.EsSignupFormKNavigation, opt => opt.MapFrom(src => src.SignupFormEs))
                .ForMember(dest => dest.EnSignupFormKNavigation, opt => opt.MapFrom(src => src.SignupFormEn));


            // This map also serves the nested SignupFormEs and SignupFormEn members above when a
            // location record is mapped to its model.
            CreateMap<SignupFormT, SignupFormModel>()
                .ForMember(dest => dest.NewSubscriberEmailTemplate, opt => opt.MapFrom(src => src.NewSubscriberEmailTemplateKNavigation));

        }
    }
}
