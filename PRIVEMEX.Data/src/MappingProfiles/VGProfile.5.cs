using AutoMapper;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Models.VG;
using TimeZoneConverter;

namespace PRIVEMEX.Data.MappingProfiles
{
    public partial class VGProfile : Profile
    {
    }
}
