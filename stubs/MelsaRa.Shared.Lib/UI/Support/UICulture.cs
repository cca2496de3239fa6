// Replaces the maker's shared library MelsaRa.Shared.Lib: sets the culture.
using System.Globalization;
using System.Threading;

namespace MelsaRa.Shared.Lib.UI.Support;

public static class UICulture
{
    /// <summary>
    /// Sets the culture and UI culture of the current thread and the default ones of new threads.
    /// </summary>
    public static void SetCurrentCulture(string name)
    {
        var culture = CultureInfo.GetCultureInfo(name);
        Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
    }
}
