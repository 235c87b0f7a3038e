/*
 * Checks how AnalyticsServer turns its string settings into a connection method name and three
 * service addresses: a net.tcp method, an http or unparseable method, and a web-service flag that
 * does not read as true.
 */
using BELMEVEL.Analytics;
using Xunit;

public class AnalyticsServerTests
{
    [Fact]
    public void WebServicesGiveTheThreeServiceAddresses()
    {
        var server = new AnalyticsServer("srv", "2", "8080", "8081", "true");

        // The administration address is expected on the first port, while the AnalyticsDb and
        // Utilities addresses share the second.
        Assert.Equal("net.tcp://srv:8080/BELMEVEL/Analytics/Administration", server.AdminServicePath);
        Assert.Equal("net.tcp://srv:8081/BELMEVEL/Analytics/AnalyticsDb", server.AnalyticsDbServicePath);
        Assert.Equal("net.tcp://srv:8081/BELMEVEL/Analytics/Utilities", server.UtilitiesServicePath);
    }

    [Theory]
    [InlineData("1")]
    [InlineData("not a number")]
    public void HttpMethodAndUnknownMethodGiveHttp(string connectionMethod)
    {
        var server = new AnalyticsServer("srv", connectionMethod, "8080", "8081", "true");

        Assert.Equal("http", server.ConnectionMethodStr);
        Assert.Equal("http://srv:8080/BELMEVEL/Analytics/Administration", server.AdminServicePath);
    }

    [Fact]
    public void WebServicesOffGiveEmptyAddresses()
    {
        // A flag text that is not a boolean is expected to switch web services off, so the method
        // name and every address come back empty.
        var server = new AnalyticsServer("srv", "2", "8080", "8081", "not a bool");

        Assert.Equal(string.Empty, server.ConnectionMethodStr);
        Assert.Equal(string.Empty, server.AdminServicePath);
        Assert.Equal(string.Empty, server.AnalyticsDbServicePath);
        Assert.Equal(string.Empty, server.UtilitiesServicePath);
    }
}
