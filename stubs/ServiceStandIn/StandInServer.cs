// Stand-in for the outside web services the library calls (census geocoder, Cicero, Google
// geocoding, Radar, DeepL, Trakstar, Virtuous, the service's own APIs and the caller-IP service),
// which these machines can't reach: one minimal API on 127.0.0.1, one port, a path prefix per
// service. It answers from the request and from what was posted to it, never with a fixed reply.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace PRIVEMEX.Stubs;

public static class StandInServer
{
    /// <summary>
    /// Starts the server on a free loopback port and returns its base address, e.g.
    /// "http://127.0.0.1:45123".
    /// </summary>
    public static async Task<string> StartAsync()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        var app = builder.Build();
        app.MapGeoServices();
        app.MapApiServices();
        await app.StartAsync();
        return app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
    }
}
