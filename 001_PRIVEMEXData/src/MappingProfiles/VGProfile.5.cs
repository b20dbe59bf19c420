using AutoMapper;
using InfluenceVoterGuide.Data.Models.Tokens;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Helpers;
using PRIVEMEX.Data.Models.VG;
using TimeZoneConverter;

namespace PRIVEMEX.Data.MappingProfiles
{
    public partial class VGProfile : Profile
    {
    }
}
