using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using MelsaRa.Lanytix.LibEngine;
using MelsaRa.Lanytix.WinApp.ViewModel;
using Microsoft.Win32;

namespace MelsaRa.Lanytix.WinApp;

/// <summary>
/// MainWindow.xaml interaction logic: the device grid and the scan.
/// </summary>
public partial class MainWindow : Window
{
    // Set while a scan runs; cancelling it stops the scan.
    private CancellationTokenSource _scanCancellation;

    public bool IsScanRunning => _scanCancellation != null;

    public LANDeviceViewModelCollection LANDeviceViewModels { get; } = new();

    public MainWindow()
    {
        InitializeComponent();
        LANDeviceViewModels.ViewSource.Filter += NavigationControl.CollectionViewSource_Filter;
        DevicesDataGrid.ItemsSource = LANDeviceViewModels.ViewSource.View;
        ShowDevices(DeviceHistory.Load());
    }

    /// <summary>
    /// Scans the local subnet, records the devices found in the history and lists the history.
    /// </summary>
    public async void StartScan()
    {
        _scanCancellation = new CancellationTokenSource();
        ScanProgress.Start();
        Hint.WaitProgress = true;
        var found = await NetworkScanner.ScanAsync(NetworkScanner.LocalSubnetAddresses(), ScanProgress.UpdateStatus, _scanCancellation.Token);
        _scanCancellation = null;
        Hint.WaitProgress = false;
        ShowDevices(DeviceHistory.Record(found, DateTime.Now));
        ScanProgress.End();
    }

    public void StopScan()
    {
        _scanCancellation?.Cancel();
    }

    /// <summary>
    /// Exports the listed devices to a CSV file that the user chooses.
    /// </summary>
    public void Export()
    {
        SaveFileDialog dialog = new() { Filter = "CSV (*.csv)|*.csv", FileName = "Lanytix.csv" };
        if (dialog.ShowDialog(this) == true)
            DeviceHistory.Export(LANDeviceViewModels.Select(d => d.Device), dialog.FileName);
    }

    public void ClearHistory()
    {
        DeviceHistory.Clear();
        ShowDevices([]);
    }

    /// <summary>
    /// Shows the times the selected device was seen.
    /// </summary>
    public void ShowDeviceHistory()
    {
        if (DevicesDataGrid.SelectedItem is LANDeviceViewModel device)
            MessageBox.Show(this, string.Join(Environment.NewLine, device.Device.Seen), device.Name);
    }

    /// <summary>
    /// Applies the light or dark colour scheme of the settings, or the one of the system's
    /// high-contrast mode.
    /// </summary>
    public void ToggleResourceSheme()
    {
        bool light = HighContrast.IsHighContrast ? HighContrast.IsModeWhite : AppConfig.ViewMode == AppViewMode.Light;
        Application.Current.Resources.MergedDictionaries.Clear();
        Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri(light ? "pack://application:,,,/Themes/Light.xaml" : "pack://application:,,,/Themes/Dark.xaml") });
    }

    private void ShowDevices(IEnumerable<LANDevice> devices)
    {
        LANDeviceViewModels.Clear();
        foreach (var device in devices)
            LANDeviceViewModels.Add(new LANDeviceViewModel(device));
        Hint.Visibility = LANDeviceViewModels.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    private void DevicesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        NavigationControl.Update();
    }
}
