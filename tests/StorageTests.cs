/*
 * Points AppConfig and DeviceHistory at a fresh temporary folder for each test and checks the JSON
 * round trips and the CSV export.
 */
using System;
using System.IO;
using MelsaRa.Lanytix.LibEngine;
using Xunit;

namespace MelsaRa.Lanytix.LibEngine.Tests;

// The settings, the history and the export, in a temporary folder.
public class StorageTests : IDisposable
{
    public StorageTests()
    {
        // xUnit builds a new instance for each test, so each test gets its own random folder
        // through the shared static Folder.
        AppConfig.Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    }

    public void Dispose() => Directory.Delete(AppConfig.Folder, true);

    private static LANDevice Device(string name, string address) => new() { Name = name, IPAddress = address };

    [Fact]
    public void HistoryIsRecordedReloadedAndCleared()
    {
        var first = new DateTime(2026, 1, 1, 8, 0, 0);
        DeviceHistory.Record([Device("printer", "10.0.0.5"), Device("nas", "10.0.0.6")], first);
        // Matched by IP address, so the count stays 2; the name is replaced and the second time is
        // appended.
        DeviceHistory.Record([Device("printer-01", "10.0.0.5")], first.AddHours(1));

        var history = DeviceHistory.Load();

        Assert.Equal(2, history.Count);
        var printer = history.Find(d => d.IPAddress == "10.0.0.5");
        Assert.Equal("printer-01", printer.Name);
        Assert.Equal([first, first.AddHours(1)], printer.Seen);

        DeviceHistory.Clear();
        Assert.Empty(DeviceHistory.Load());
    }

    [Fact]
    public void ExportWritesHeaderAndOneLinePerDevice()
    {
        var devices = DeviceHistory.Record([Device("printer", "10.0.0.5"), Device("nas", "10.0.0.6")], new DateTime(2026, 1, 1, 8, 0, 0));
        var path = Path.Combine(AppConfig.Folder, "devices.csv");

        DeviceHistory.Export(devices, path);

        // The rows follow the history order, and the "s" format writes each time as
        // 2026-01-01T08:00:00.
        Assert.Equal(["Name,IP address,Last seen", "printer,10.0.0.5,2026-01-01T08:00:00", "nas,10.0.0.6,2026-01-01T08:00:00"], File.ReadAllLines(path));
    }

    [Fact]
    public void SettingsComeBackAfterSaveAndDefaultWithoutFile()
    {
        AppConfig.LanguageCulture = "de";
        AppConfig.ViewMode = AppViewMode.Dark;
        // No settings file exists yet, so Init replaces the values set just before with the
        // defaults.
        AppConfig.Init();
        Assert.Equal("en", AppConfig.LanguageCulture);
        Assert.Equal(AppViewMode.Light, AppConfig.ViewMode);

        AppConfig.LanguageCulture = "de";
        AppConfig.ViewMode = AppViewMode.Dark;
        AppConfig.Save();
        // Resetting to the defaults before Init shows that the values come back from the file.
        AppConfig.LanguageCulture = "en";
        AppConfig.ViewMode = AppViewMode.Light;
        AppConfig.Init();

        Assert.Equal("de", AppConfig.LanguageCulture);
        Assert.Equal(AppViewMode.Dark, AppConfig.ViewMode);
    }
}
