/*
 * Defines AutoMapper maps that convert each database entity type under Db.VgHistory to its
 * matching model type and back. Same-named members are copied by AutoMapper convention. ForMember
 * calls link members whose names differ, chiefly the entity's ...KNavigation properties to the
 * model's object properties. The profile only registers maps, and AutoMapper applies them when a
 * mapper built from this profile is used.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VgHistory;
using PRIVEMEX.Data.Models.VgHistory;

namespace PRIVEMEX.Data.MappingProfiles
{
    public class VgHistoryProfile : Profile
    {
        public VgHistoryProfile()
        {
            CreateMap<EmailListSubscriberT, EmailListSubscriberModel>();

            CreateMap<EmailListSubscriberModel, EmailListSubscriberT>();

            // Models carry the related subscriber as EmailListSubscriber, while entities carry it
            // as EmailListSubscriberKNavigation, so both directions name the link explicitly.
            CreateMap<EmailListSubscriberUpdatePendingT, EmailListSubscriberUpdatePendingModel>()
                .ForMember(dest => dest.EmailListSubscriber, opt => opt.MapFrom(src => src.EmailListSubscriberKNavigation));

            CreateMap<EmailListSubscriberUpdatePendingModel, EmailListSubscriberUpdatePendingT>()
                .ForMember(dest => dest.EmailListSubscriberKNavigation, opt => opt.MapFrom(src => src.EmailListSubscriber));

            // The entity-to-model direction fills Subscriber from the navigation property. The
            // reverse map sets no member options and relies on name matching alone.
            CreateMap<EmailListSubscriberPartnerR, EmailListSubscriberPartnerModel>()
                .ForMember(dest => dest.Subscriber, opt => opt.MapFrom(src => src.EmailListSubscriberKNavigation));

            CreateMap<EmailListSubscriberPartnerModel, EmailListSubscriberPartnerR>();

            CreateMap<EmailListSubscriberMarketingEventT, EmailListSubscriberMarketingEventModel>()
                .ForMember(dest => dest.Subscriber, opt => opt.MapFrom(src => src.EmailListSubscriberKNavigation));

            CreateMap<EmailListSubscriberMarketingEventModel, EmailListSubscriberMarketingEventT>();

            CreateMap<EmailListSubscriberPostcardMailingT, EmailListSubscriberPostcardMailingModel>()
                .ForMember(dest => dest.Subscriber, opt => opt.MapFrom(src => src.EmailListSubscriberKNavigation));

            CreateMap<EmailListSubscriberPostcardMailingModel, EmailListSubscriberPostcardMailingT>();

            CreateMap<SubscriberSyncSettingT, SubscriberSyncSettingModel>();
            CreateMap<SubscriberSyncSettingModel, SubscriberSyncSettingT>();

            // The source member partnerk_list is lower-case with an underscore and does not line
            // up with PartnerKList by default naming, so it is mapped by hand.
            CreateMap<VirtuousSubscriberW, VirtuousSubscriberModel>().ForMember(dest => dest.PartnerKList, opt => opt.MapFrom(src => src.partnerk_list));
        CreateMap<VirtuousSubscriberModel, VirtuousSubscriberW>();

            CreateMap<VisitT, VisitModel>();
            CreateMap<VisitModel, VisitT>();

            CreateMap<VisitContactT, VisitContactModel>()
                .ForMember(dest => dest.Visit, opt => opt.MapFrom(src => src.VisitKNavigation));
            CreateMap<VisitContactModel, VisitContactT>();

            // Visit and WebPage are filled through the maps declared for VisitT and WebPageN.
            // IsPersistentVoter takes its value from IsLegacyImport, and the reverse map copies it
            // back, so a round trip keeps the flag.
            CreateMap<VisitPageT, VisitPageModel>()
                .ForMember(dest => dest.Visit, opt => opt.MapFrom(src => src.VisitKNavigation))
                .ForMember(dest => dest.WebPage, opt => opt.MapFrom(src => src.WebPageKNavigation))
                .ForMember(dest => dest.IsPersistentVoter, opt => opt.MapFrom(src => src.IsLegacyImport));
            CreateMap<VisitPageModel, VisitPageT>()
                .ForMember(dest => dest.VisitKNavigation, opt => opt.MapFrom(src => src.Visit))
                .ForMember(dest => dest.WebPageKNavigation, opt => opt.MapFrom(src => src.WebPage))
                .ForMember(dest => dest.IsLegacyImport, opt => opt.MapFrom(src => src.IsPersistentVoter));

            // Uses the same IsLegacyImport and IsPersistentVoter pairing as the page map, in both
            // directions.
            CreateMap<VisitRaceT, VisitRaceModel>()
                .ForMember(dest => dest.Visit, opt => opt.MapFrom(src => src.VisitKNavigation))
                .ForMember(dest => dest.IsPersistentVoter, opt => opt.MapFrom(src => src.IsLegacyImport));
            CreateMap<VisitRaceModel, VisitRaceT>()
                .ForMember(dest => dest.VisitKNavigation, opt => opt.MapFrom(src => src.Visit))
                .ForMember(dest => dest.IsLegacyImport, opt => opt.MapFrom(src => src.IsPersistentVoter));

            // Each element of VisitTs is converted with the VisitT-to-VisitModel map. The reverse
            // map has no matching option for Visits.
            CreateMap<VoterT, VoterModel>()
                .ForMember(dest => dest.Visits, opt => opt.MapFrom(src => src.VisitTs));
            CreateMap<VoterModel, VoterT>();

            CreateMap<VoterAddrT, VoterAddressModel>();
            CreateMap<VoterAddressModel, VoterAddrT>();

            CreateMap<VisitAddrRT, VisitAddressModel>();
            CreateMap<VisitAddressModel, VisitAddrRT>();

            CreateMap<VoterChoicesT, VoterChoicesModel>();
            CreateMap<VoterChoicesModel, VoterChoicesT>();

            CreateMap<WebBotT, WebBotModel>();
            CreateMap<WebBotModel, WebBotT>();

            CreateMap<WebPageN, WebPageModel>();
            CreateMap<WebPageModel, WebPageN>();
        }
    }
}
