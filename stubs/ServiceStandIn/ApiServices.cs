// Part of the stand-in server: the API services (DeepL, Trakstar, Virtuous, the service's own APIs,
// the caller-IP service).
using Microsoft.AspNetCore.Routing;

namespace PRIVEMEX.Stubs;

public static class ApiServices
{
    public static void MapApiServices(this IEndpointRouteBuilder app)
    {
    }
}
