using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace MelsaRa.Lanytix.LibEngine;

/// <summary>
/// Pings addresses to find the devices of the local network.
/// </summary>
public static class NetworkScanner
{
    /// <summary>
    /// Pings each address concurrently off the caller's thread and reports the progress from 0 to
    /// 100. Returns the devices that answered, also those found before a cancellation.
    /// </summary>
    public static async Task<List<LANDevice>> ScanAsync(IReadOnlyCollection<IPAddress> addresses, Action<int> progress, CancellationToken token)
    {
        var found = new ConcurrentBag<LANDevice>();
        int done = 0;
        try
        {
            await Parallel.ForEachAsync(addresses, new ParallelOptions { MaxDegreeOfParallelism = 64, CancellationToken = token }, async (address, ct) =>
            {
                using var ping = new Ping();
                var reply = await ping.SendPingAsync(address, TimeSpan.FromSeconds(1), cancellationToken: ct);
                if (reply.Status == IPStatus.Success)
                    found.Add(new LANDevice { Name = await GetNameAsync(address), IPAddress = address.ToString() });
                progress(Interlocked.Increment(ref done) * 100 / addresses.Count);
            });
        }
        catch (OperationCanceledException)
        {
        }
        return [.. found];
    }

    /// <summary>
    /// The name from reverse DNS, or else the address text.
    /// </summary>
    private static async Task<string> GetNameAsync(IPAddress address)
    {
        try
        {
            return (await Dns.GetHostEntryAsync(address)).HostName;
        }
        catch (SocketException)
        {
            return address.ToString();
        }
    }

    /// <summary>
    /// The host addresses of the IPv4 subnets of the active non-loopback interfaces.
    /// </summary>
    public static List<IPAddress> LocalSubnetAddresses() =>
        NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .SelectMany(n => n.GetIPProperties().UnicastAddresses)
            .Where(u => u.Address.AddressFamily == AddressFamily.InterNetwork)
            .SelectMany(u => SubnetHosts(u.Address, u.PrefixLength))
            .ToList();

    /// <summary>
    /// The host addresses of the subnet of an address, without its network and broadcast address.
    /// </summary>
    public static IEnumerable<IPAddress> SubnetHosts(IPAddress address, int prefixLength)
    {
        uint mask = prefixLength == 0 ? 0 : uint.MaxValue << (32 - prefixLength);
        uint network = BinaryPrimitives.ReadUInt32BigEndian(address.GetAddressBytes()) & mask;
        for (uint host = network + 1; host < (network | ~mask); host++)
        {
            var bytes = new byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(bytes, host);
            yield return new IPAddress(bytes);
        }
    }
}
