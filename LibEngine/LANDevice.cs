using System;
using System.Collections.Generic;

namespace MelsaRa.Lanytix.LibEngine;

/// <summary>
/// A device that answered a scan, with the times it was seen.
/// </summary>
public class LANDevice
{
    public string Name { get; set; }

    public string IPAddress { get; set; }

    public List<DateTime> Seen { get; set; } = [];
}
