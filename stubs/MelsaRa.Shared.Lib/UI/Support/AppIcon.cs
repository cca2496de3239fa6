// Replaces the maker's shared library MelsaRa.Shared.Lib: loads icons.
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MelsaRa.Shared.Lib.UI.Support;

public static class AppIcon
{
    /// <summary>
    /// Loads the image of a pack URI.
    /// </summary>
    public static ImageSource GetIcon(string uri) => BitmapFrame.Create(new Uri(uri));
}
