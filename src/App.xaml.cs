using System;
using System.Diagnostics;
using System.Windows;
using MelsaRa.Lanytix.LibEngine;
using MelsaRa.Shared.Lib.UI.Support;

namespace MelsaRa.Lanytix.WinApp;

/// <summary>
/// App.xaml interaction logic
/// </summary>
public partial class App : Application
{
    /// <summary>
    /// Reads the settings, applies their culture and colour scheme and shows the main window.
    /// </summary>
    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        AppConfig.Init();
        UICulture.SetCurrentCulture(AppConfig.LanguageCulture);
        MainWindow mainWindow = new();
        mainWindow.ToggleResourceSheme();
        mainWindow.Show();
    }

    /// <summary>
    /// Starts the program again and shuts this one down.
    /// </summary>
    public void Restart()
    {
        Process.Start(Environment.ProcessPath);
        Shutdown();
    }
}
