using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PRIVEMEX.Tests;

/// <summary>
/// One host for the whole run, as the example starts it, on fresh stand-in databases.
/// </summary>
public static class TestHost
{
    private static readonly Lazy<ServiceProvider> provider = new(() =>
    {
        var folder = Path.Combine(Path.GetTempPath(), "privemex-tests-" + Guid.NewGuid().ToString("N"));
        return ExampleHost.Start(folder);
    });

    public static ServiceProvider Provider => provider.Value;

    public static T Get<T>(this IServiceScope scope) where T : notnull => scope.ServiceProvider.GetRequiredService<T>();
}
