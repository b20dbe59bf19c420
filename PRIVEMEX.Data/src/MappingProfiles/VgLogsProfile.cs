/*
 * Registers two-way AutoMapper maps between the VgLogs database entities and their model classes,
 * which apply once this profile is added to an AutoMapper configuration. Simple pairs rely on
 * AutoMapper matching members by name. Where names differ, such as navigation properties ending in
 * KNavigation or collections ending in Ts, ForMember points each destination member at its source.
 * Recipient-log keys are cast between stored integers and DbEnums enums.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VgLogs;
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Models.VgLogs;

namespace PRIVEMEX.Data.MappingProfiles;

public class VgLogsProfile : Profile
{
    public VgLogsProfile()
    {
        CreateMap<EmailBounceClassificationN, EmailBounceClassificationModel>();
        CreateMap<EmailBounceClassificationModel, EmailBounceClassificationN>();
        CreateMap<EmailEventN, EmailEventModel>();
        CreateMap<EmailEventModel, EmailEventN>();

        // Navigation objects are converted with the classification, event and log maps in this
        // profile, since AutoMapper resolves nested maps regardless of the order they are declared
        // in.
        CreateMap<EmailEventLogT, EmailEventLogModel>()
            .ForMember(dest => dest.EmailBounceClassification, opt => opt.MapFrom(src => src.EmailBounceClassificationKNavigation))
            .ForMember(dest => dest.EmailEvent, opt => opt.MapFrom(src => src.EmailEventKNavigation))
            .ForMember(dest => dest.EmailLog, opt => opt.MapFrom(src => src.EmailLogKNavigation));
            
        // The reverse direction fills the entity's navigation properties from the model's nested
        // objects, so a mapped entity carries the related objects too.
        CreateMap<EmailEventLogModel, EmailEventLogT>()
            .ForMember(dest => dest.EmailBounceClassificationKNavigation, opt => opt.MapFrom(src => src.EmailBounceClassification))
            .ForMember(dest => dest.EmailEventKNavigation, opt => opt.MapFrom(src => src.EmailEvent))
            .ForMember(dest => dest.EmailLogKNavigation, opt => opt.MapFrom(src => src.EmailLog));
            
        // Each recipient in the collection goes through the EmailRecipientT map further down,
        // which in turn maps that recipient's logs.
        CreateMap<EmailLogT, EmailLogModel>()
            .ForMember(dest => dest.EmailRecipients, opt => opt.MapFrom(src => src.EmailRecipientTs));
            
        CreateMap<EmailLogModel, EmailLogT>()
            .ForMember(dest => dest.EmailRecipientTs, opt => opt.MapFrom(src => src.EmailRecipients));

        // An integer key becomes the enum member with the same underlying value; a C# cast also
        // accepts integers with no named member.
        CreateMap<EmailRecipientLogT, EmailRecipientLogModel>()
            .ForMember(dest => dest.EmailBounceClassification, opt => opt.MapFrom(src => src.EmailBounceClassificationKNavigation))
            .ForMember(dest => dest.EmailRecipient, opt => opt.MapFrom(src => src.EmailRecipientKNavigation))
            .ForMember(dest => dest.EmailBounceClassificationK, opt => opt.MapFrom(src => (EmailBounceClassification)src.EmailBounceClassificationK))
            .ForMember(dest => dest.EmailEventK, opt => opt.MapFrom(src => (EmailEvent)src.EmailEventK));
            
        // Only the two keys are configured explicitly, and each is cast back to its integer value.
        CreateMap<EmailRecipientLogModel, EmailRecipientLogT>()
            .ForMember(dest => dest.EmailBounceClassificationK, opt => opt.MapFrom(src => (int)src.EmailBounceClassificationK))
            .ForMember(dest => dest.EmailEventK, opt => opt.MapFrom(src => (int)src.EmailEventK));

        CreateMap<EmailRecipientT, EmailRecipientModel>()
            .ForMember(dest => dest.EmailLog, opt => opt.MapFrom(src => src.EmailLogKNavigation))
            .ForMember(dest => dest.EmailRecipientLogs, opt => opt.MapFrom(src => src.EmailRecipientLogTs));
            
        // Only the recipient-log collection is configured explicitly; the remaining members rely
        // on name matching.
        CreateMap<EmailRecipientModel, EmailRecipientT>()
            .ForMember(dest => dest.EmailRecipientLogTs, opt => opt.MapFrom(src => src.EmailRecipientLogs));    

        CreateMap<EmailTestAddressT, EmailTestAddressModel>();
        CreateMap<EmailTestAddressModel, EmailTestAddressT>();

        CreateMap<VoterSiteApplicationLogT, VoterSiteApplicationLogModel>();
        CreateMap<VoterSiteApplicationLogModel, VoterSiteApplicationLogT>();
    }
}
