/*
 * Registers a two-way name-matched AutoMapper map between the VgContribs ExEntityT entity and
 * ExEntityModel.
 */
using AutoMapper;
using PRIVEMEX.Data.Db.VgContribs;

namespace PRIVEMEX.Data.MappingProfiles
{
    public class VgContribsProfile : Profile
    {
        public VgContribsProfile()
        {
            CreateMap<ExEntityT, Models.VgContribs.ExEntityModel>();
            CreateMap<Models.VgContribs.ExEntityModel, ExEntityT>();
        }
    }
}
