/*
 * Registers the library's services with dependency injection. Most are scoped, so each DI scope
 * gets its own instance; one is a singleton.
 */
using PRIVEMEX.Libs.BallotPedia;
using PRIVEMEX.Libs.Census;
using PRIVEMEX.Libs.NeverBounce;
using PRIVEMEX.Libs.RadarAPI;
using PRIVEMEX.Libs.Smarty;
using PRIVEMEX.Libs.VotingDistricts;
using Microsoft.Extensions.DependencyInjection;

namespace PRIVEMEX.Libs.Services;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddPrivemexLibServices(this IServiceCollection services)
    {
        services.AddScoped<IAddressService, AddressService>();
        services.AddScoped<IEmailService, EmailService>();
        services.AddScoped<ICensusService, CensusService>();
        services.AddScoped<IBallotPediaService, BallotPediaService>();
        services.AddScoped<IVotingDistrictService, VotingDistrictService>();
        services.AddScoped<IRadarService, RadarService>();
        services.AddScoped<ISmartyService, SmartyService>();
        // The factory builds a single NeverBounceService with the argument 180. That one instance
        // is shared for the container's lifetime instead of being created per scope.
        services.AddSingleton<INeverBounceService>(svc => new NeverBounceService(180));
        return services;
    }
}
