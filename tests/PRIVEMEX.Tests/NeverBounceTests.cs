using PRIVEMEX.Data.Db.VgCache;
using Xunit;

namespace PRIVEMEX.Tests;

public class NeverBounceTests
{
    [Fact]
    public void ResultCodesDecideValidityAndMessage()
    {
        var catchAll = new NeverBounceT { Email = "a@b.org", ResponseCode = "catchall", EmailHost = "b.org", Sugg = "" };
        var invalid = new NeverBounceT { Email = "a@b.con", ResponseCode = "invalid", EmailHost = "b.con", Sugg = "a@b.com" };

        Assert.True(catchAll.IsValid());
        Assert.False(invalid.IsValid());
        Assert.Contains("B.ORG", catchAll.Message());
        Assert.StartsWith("<b>Not Valid</b>", invalid.Message());
        Assert.Equal("a@b.con (Did you mean a@b.com)", invalid.InvalidMessage());
    }
}
