/*
 * Registers AutoMapper maps in both directions between the PFL database entity types and their
 * model classes. Most pairs rely on AutoMapper matching properties by identical name, so adding a
 * property to only one side leaves it unset after mapping. Explicit member rules appear only where
 * names differ.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.PFL;
using PRIVEMEX.Data.Models.PFL;

namespace PRIVEMEX.Data.MappingProfiles
{
    public class PflProfile : Profile
    {
        public PflProfile()
        {
            CreateMap<HowFoundN, HowFoundModel>();
            CreateMap<HowFoundModel, HowFoundN>();

            CreateMap<OfficialDataOverride, OfficialDataOverrideModel>();
            CreateMap<OfficialDataOverrideModel, OfficialDataOverride>();

            CreateMap<PrayerT, PrayerModel>();
            CreateMap<PrayerModel, PrayerT>();

            CreateMap<PFLOfficeT, PflOfficeModel>();
            CreateMap<PflOfficeModel, PFLOfficeT>();

            // PFLOfficeKNavigation and PflOffice have different names, so the related office
            // entity would not be carried into the model without this rule.
            CreateMap<PrayerCycleT, PrayerCycleModel>()
                .ForMember(dest => dest.PflOffice, opt => opt.MapFrom(src => src.PFLOfficeKNavigation));
            CreateMap<PrayerCycleModel, PrayerCycleT>();

            CreateMap<SettingsT, PflSettingsModel>();
            CreateMap<PflSettingsModel, SettingsT>();

            // The entity spells the column InvaidationReason, so name matching fails and the
            // reason is mapped explicitly in both directions. HowFound is filled from the
            // navigation property only on the entity-to-model side.
            CreateMap<SubscriberT, PflSubscriberModel>()
                .ForMember(dest => dest.InvalidationReason, opt => opt.MapFrom(src => src.InvaidationReason))
                .ForMember(dest => dest.HowFound, opt => opt.MapFrom(src => src.HowFoundKNavigation));
            CreateMap<PflSubscriberModel, SubscriberT>()
                .ForMember(dest => dest.InvaidationReason, opt => opt.MapFrom(src => src.InvalidationReason));
        }
    }
}
