/*
 * Registers AutoMapper maps both ways between each VgCache cache entity and its model in
 * Models.VgCache. The models are written with a partly qualified namespace because only the
 * Db.VgCache entities are imported. Inside PRIVEMEX.Data.MappingProfiles, that prefix resolves to
 * PRIVEMEX.Data.Models.VgCache.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VgCache;

namespace PRIVEMEX.Data.MappingProfiles
{
    public class VgCacheProfile : Profile
    {
        public VgCacheProfile()
        {
            // None of these maps has member rules, so each property is copied only when both types
            // share its exact name. A renamed property on either side is silently left at its
            // default.
            CreateMap<CacheCensusT, Models.VgCache.CacheCensusModel>();
            CreateMap<Models.VgCache.CacheCensusModel, CacheCensusT>();

            CreateMap<CacheCiceroT, Models.VgCache.CacheCiceroModel>();
            CreateMap<Models.VgCache.CacheCiceroModel, CacheCiceroT>();

            CreateMap<CacheCiceroNonGeoT, Models.VgCache.CacheCiceroNonGeoModel>();
            CreateMap<Models.VgCache.CacheCiceroNonGeoModel, CacheCiceroNonGeoT>();

            CreateMap<CacheStatT, Models.VgCache.CacheStatModel>();
            CreateMap<Models.VgCache.CacheStatModel, CacheStatT>();

            CreateMap<CacheTranslationT, Models.VgCache.CacheTranslationModel>();
            CreateMap<Models.VgCache.CacheTranslationModel, CacheTranslationT>();

            CreateMap<CacheVotingDistrictT, Models.VgCache.CacheVotingDistrictModel>();
            CreateMap<Models.VgCache.CacheVotingDistrictModel, CacheVotingDistrictT>();

            CreateMap<NeverBounceT, Models.VgCache.NeverBounceModel>();
            CreateMap<Models.VgCache.NeverBounceModel, NeverBounceT>();

            CreateMap<NormalizedAddressT, Models.VgCache.NormalizedAddressModel>();
            CreateMap<Models.VgCache.NormalizedAddressModel, NormalizedAddressT>();

            CreateMap<SearchAddressT, Models.VgCache.SearchAddressModel>();
            CreateMap<Models.VgCache.SearchAddressModel, SearchAddressT>();
        }
    }
}
