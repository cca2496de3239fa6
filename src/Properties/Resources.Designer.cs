using System.Resources;

namespace MelsaRa.Lanytix.WinApp.Properties;

/// <summary>
/// Strongly typed access to the strings of Resources.resx, in the current UI culture.
/// </summary>
internal static class Resources
{
    private static readonly ResourceManager ResourceManager = new("MelsaRa.Lanytix.WinApp.Properties.Resources", typeof(Resources).Assembly);

    /// <summary>
    /// The progress text of a scan; {0} is the percent done.
    /// </summary>
    internal static string ScanProgressControl_StatusText_Template => ResourceManager.GetString(nameof(ScanProgressControl_StatusText_Template));
}
