using System;
using System.IO;
using System.Text.Json;

namespace MelsaRa.Lanytix.LibEngine;

/// <summary>
/// The colour scheme of the program.
/// </summary>
public enum AppViewMode
{
    Light,
    Dark
}

/// <summary>
/// The user's settings, kept in a JSON file in Folder.
/// </summary>
public static class AppConfig
{
    /// <summary>
    /// The folder of the settings and history files; the user's application-data folder unless set.
    /// </summary>
    public static string Folder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lanytix");

    public static string LanguageCulture { get; set; } = Settings.Default.LanguageCulture;

    public static AppViewMode ViewMode { get; set; } = Settings.Default.ViewMode;

    private static string FilePath => Path.Combine(Folder, "settings.json");

    /// <summary>
    /// Reads the settings file, or takes the defaults when there is none.
    /// </summary>
    public static void Init()
    {
        var settings = File.Exists(FilePath) ? JsonSerializer.Deserialize<Settings>(File.ReadAllText(FilePath)) : Settings.Default;
        LanguageCulture = settings.LanguageCulture;
        ViewMode = settings.ViewMode;
    }

    /// <summary>
    /// Writes the current settings to the settings file.
    /// </summary>
    public static void Save()
    {
        Directory.CreateDirectory(Folder);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(new Settings(LanguageCulture, ViewMode)));
    }

    private record Settings(string LanguageCulture, AppViewMode ViewMode)
    {
        public static readonly Settings Default = new("en", AppViewMode.Light);
    }
}
