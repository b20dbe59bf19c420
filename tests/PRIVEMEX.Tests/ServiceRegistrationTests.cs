/*
 * Every service that ExampleHost.Services lists, except open generic definitions, must resolve to
 * a non-null instance from one scope of the test provider.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Example;
using Xunit;

namespace PRIVEMEX.Tests;

public class ServiceRegistrationTests
{
    [Fact]
    public void EveryRegisteredServiceResolves()
    {
        using var scope = TestHost.Provider.CreateScope();
        foreach (var service in ExampleHost.Services("http://127.0.0.1").Where(d => !d.ServiceType.IsGenericTypeDefinition))
            Assert.NotNull(scope.ServiceProvider.GetService(service.ServiceType));
    }
}
