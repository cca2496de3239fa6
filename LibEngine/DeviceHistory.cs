using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace MelsaRa.Lanytix.LibEngine;

/// <summary>
/// The devices seen so far, kept in a JSON file beside the settings.
/// </summary>
public static class DeviceHistory
{
    private static string FilePath => Path.Combine(AppConfig.Folder, "history.json");

    public static List<LANDevice> Load() => File.Exists(FilePath) ? JsonSerializer.Deserialize<List<LANDevice>>(File.ReadAllText(FilePath)) : [];

    /// <summary>
    /// Adds the found devices to the history as seen at the given time, matched by IP address, and
    /// returns the whole history.
    /// </summary>
    public static List<LANDevice> Record(IEnumerable<LANDevice> found, DateTime time)
    {
        var history = Load();
        foreach (var device in found)
        {
            var known = history.Find(d => d.IPAddress == device.IPAddress);
            if (known == null)
                history.Add(known = device);
            known.Name = device.Name;
            known.Seen.Add(time);
        }
        Directory.CreateDirectory(AppConfig.Folder);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(history));
        return history;
    }

    public static void Clear() => File.Delete(FilePath);

    /// <summary>
    /// Writes the devices to a CSV file: a header, then one line per device.
    /// </summary>
    public static void Export(IEnumerable<LANDevice> devices, string path) =>
        File.WriteAllLines(path, devices.Select(d => $"{d.Name},{d.IPAddress},{d.Seen.Last():s}").Prepend("Name,IP address,Last seen"));
}
