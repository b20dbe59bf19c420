/*
 * Registers an AutoMapper map from EmailListSubscriberModel to
 * EmailListSubscriberUpdatePendingModel that copies same-named members; only that direction is
 * defined.
 */
using AutoMapper;

using PRIVEMEX.Data.Models.VgHistory;

namespace PRIVEMEX.Libs.Virtuous.MappingProfiles
{
    public class EmailListSubscriberProfile : Profile
    {
        public EmailListSubscriberProfile()
        {
            CreateMap<EmailListSubscriberModel, EmailListSubscriberUpdatePendingModel>();
        }
    }
}
