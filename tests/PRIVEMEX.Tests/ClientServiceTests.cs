/*
 * Checks that GetUserIPAsync reports the loopback address when the test host makes the call.
 */
using Microsoft.Extensions.DependencyInjection;
using PRIVEMEX.Libs.ClientServices;
using Xunit;

namespace PRIVEMEX.Tests;

public class ClientServiceTests
{
    [Fact]
    public async Task UserIpIsTheCallersAddress()
    {
        using var scope = TestHost.Provider.CreateScope();

        var ip = await scope.Get<IClientService>().GetUserIPAsync();

        Assert.Equal("127.0.0.1", ip.IP);
    }
}
