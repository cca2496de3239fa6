using System;
using System.Linq;
using MelsaRa.Lanytix.LibEngine;

namespace MelsaRa.Lanytix.WinApp.ViewModel;

/// <summary>
/// A row of the device grid.
/// </summary>
public class LANDeviceViewModel(LANDevice device)
{
    public LANDevice Device { get; } = device;

    public string Name => Device.Name;

    /// <summary>
    /// The IP address of the device.
    /// </summary>
    public string Description => Device.IPAddress;

    public DateTime LastSeen => Device.Seen.Last();

    /// <summary>
    /// The filter text that this device matched, or empty.
    /// </summary>
    public string SearchText { get; set; } = "";
}
