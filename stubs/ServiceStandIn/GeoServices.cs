// Part of the stand-in server: the geocoding and district services (census, Cicero, Google, Radar).
using Microsoft.AspNetCore.Routing;

namespace PRIVEMEX.Stubs;

public static class GeoServices
{
    public static void MapGeoServices(this IEndpointRouteBuilder app)
    {
    }
}
