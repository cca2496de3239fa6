/*
 * Runs the scanner on loopback addresses, so the results come from the local machine, and checks
 * the address arithmetic of SubnetHosts without any network.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MelsaRa.Lanytix.LibEngine;
using Xunit;

namespace MelsaRa.Lanytix.LibEngine.Tests;

// Pings loopback addresses only.
public class NetworkScannerTests
{
    [Fact]
    public async Task ScanFindsAnsweringAddressAndEndsAt100()
    {
        var reports = new ConcurrentBag<int>();

        var devices = await NetworkScanner.ScanAsync([IPAddress.Loopback], reports.Add, CancellationToken.None);

        var device = Assert.Single(devices);
        Assert.Equal("127.0.0.1", device.IPAddress);
        Assert.Equal("localhost", device.Name);
        // With one address, the single progress report is 1 * 100 / 1 = 100.
        Assert.Equal(100, reports.Max());
    }

    [Fact]
    public async Task CancelledScanStopsEarly()
    {
        var addresses = Enumerable.Range(1, 50).Select(i => IPAddress.Parse($"127.0.0.{i}")).ToList();
        var reports = new ConcurrentBag<int>();

        // The token is already cancelled, so the scan stops before any ping; the cancellation is
        // caught inside ScanAsync, which still returns an empty list.
        var devices = await NetworkScanner.ScanAsync(addresses, reports.Add, new CancellationToken(true));

        Assert.Empty(devices);
        Assert.Empty(reports);
    }

    [Fact]
    public void SubnetHostsLeaveOutNetworkAndBroadcast()
    {
        var hosts = NetworkScanner.SubnetHosts(IPAddress.Parse("10.1.2.77"), 24).ToList();

        Assert.Equal(254, hosts.Count);
        Assert.Equal(IPAddress.Parse("10.1.2.1"), hosts[0]);
        Assert.Equal(IPAddress.Parse("10.1.2.254"), hosts[^1]);
        Assert.Empty(NetworkScanner.SubnetHosts(IPAddress.Parse("10.1.2.77"), 32));
    }
}
