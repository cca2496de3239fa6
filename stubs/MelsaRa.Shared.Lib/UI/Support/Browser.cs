// Replaces the maker's shared library MelsaRa.Shared.Lib: opens web addresses.
using System.Diagnostics;

namespace MelsaRa.Shared.Lib.UI.Support;

public static class Browser
{
    /// <summary>
    /// Opens the address in the default browser.
    /// </summary>
    public static void OpenBrowser(string uri) => Process.Start(new ProcessStartInfo(uri) { UseShellExecute = true });
}
