/*
 * Hosts the top menu and the start/stop button bar, forwarding each command to the application's
 * MainWindow and then refreshing which controls are shown or enabled. Update reads the main
 * window's IsScanRunning flag, its LANDeviceViewModels count and the DevicesDataGrid selection, so
 * it has to run after any action that may change them; the scan, export and history handlers all
 * call it afterwards. Filter text flows from the filter control's UpdateFilterEvent into the
 * Filter field and on to the device collection's SetFilter. The settings handler saves the
 * configuration and then restarts the app on a language change, toggles the view scheme, or calls
 * AppConfig.Init on cancel.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using MelsaRa.Lanytix.LibEngine;
using MelsaRa.Lanytix.WinApp.UI.Dialogs;
using MelsaRa.Lanytix.WinApp.ViewModel;
using MelsaRa.Shared.Lib.UI.Support;

namespace MelsaRa.Lanytix.WinApp.UI.Controls;

/// <summary>
/// NavigationControl.xaml interaction logic
/// </summary>
public partial class NavigationControl : UserControl
{
    // The central window from which the UI is controlled and into which the
    // UI elements are integrated.
    private MainWindow GetMainWindow => Application.Current.MainWindow as MainWindow;

    // Standard color for the navigation buttons.
    private readonly Brush _standardBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));

    /// <summary>
    /// Last text received from the filter control; an empty string means no filtering, and
    /// CollectionViewSource_Filter compares items against this value.
    /// </summary>
    private string Filter = "";

    #region ConstructorsAndSetup

    /// <summary>
    /// To view the current screen
    /// </summary>
    public NavigationControl()
    {
        // Builds the XAML tree and attaches the Click handlers; the named fields such as
        // StartButton and FilterControlOverview are null until this has run.
        InitializeComponent();
    }

    /// <summary>
    /// Handles the loaded event
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        // Routes every filter change from the shared filter control into the device list via
        // FilterControlOverview_UpdateFilterEvent.
        FilterControlOverview.UpdateFilterEvent += FilterControlOverview_UpdateFilterEvent;
        // Sets the initial button visibility and menu enablement from the main window's current
        // scan state and device list.
        Update();
    }

    #endregion ConstructorsAndSetup

    #region PublicMethods

    /// <summary>
    /// Starts the scan from the menu.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void MenuStart_OnClick(object sender, RoutedEventArgs e)
    {
        // Delegates to the button handler so the menu and the button bar share one start path,
        // including the Update call.
        StartButton_Click(sender, e);
    }

    /// <summary>
    /// Close Lanytix
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void Exit_OnClick(object sender, RoutedEventArgs e)
    {
        // Close Lanytix.
        GetMainWindow?.Close();
    }

    /// <summary>
    /// Opens the URL for the help.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void HelpMenuItem_OnClick(object sender, RoutedEventArgs e)
    {
        // Opens a fixed help address through the shell, which on .NET Framework uses the default
        // browser because UseShellExecute defaults to true.
        Process.Start(new ProcessStartInfo("https://go.vendor.example/91411"));
    }

    /// <summary>
    /// When the start button is clicked, start the scan
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void StartButton_Click(object sender, RoutedEventArgs e)
    {
        // The scan is started.
        GetMainWindow?.StartScan();
        // Refreshes the controls so that Stop replaces Start once the main window reports the scan
        // as running.
        Update();
    }

    /// <summary>
    /// When the stop button is clicked, stop the scan
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void StopButton_Click(object sender, RoutedEventArgs e)
    {
        // The current scan is terminated.
        GetMainWindow?.StopScan();
        // Refreshes the controls so that Start shows again and Export and history become available
        // when devices exist.
        Update();
    }

    /// <summary>
    /// When the stop menu is clicked, stop the scan
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void MenuStop_Click(object sender, RoutedEventArgs e)
    {
        // Shares the button's stop path, so the controls are refreshed the same way.
        StopButton_Click(sender, e);
    }

    /// <summary>
    /// Calls the vendor homepage.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void MelsaRaLogo_Click(object sender, RoutedEventArgs e)
    {
        // Opens the product home page through the shared browser helper.
        Browser.OpenBrowser(Config.ProductURI.HomeURI);
    }

    /// <summary>
    /// Updates the UI elements.
    /// </summary>
    public void Update()
    {
        // Update the visibility of the buttons. Only the start button is visible when Lanytix is not scanning.
        StartButton.Visibility = GetMainWindow?.IsScanRunning == true ? Visibility.Collapsed : Visibility.Visible;
        // With no MainWindow, IsScanRunning == true evaluates to false, so Start stays visible and
        // Stop stays collapsed.
        StopButton.Visibility = GetMainWindow?.IsScanRunning == true ? Visibility.Visible : Visibility.Collapsed;

        // Update the visibility of the menu items. Only the start menu is visible when Lanytix is not scanning.
        Menu_Actions_StartScan.IsEnabled = GetMainWindow?.IsScanRunning == false;
        // With no MainWindow both comparisons are false, so unlike the buttons, both scan menu
        // items end up disabled.
        Menu_Actions_StopScan.IsEnabled = GetMainWindow?.IsScanRunning == true;

        // Only enable the following menu items if there is are probes and the app is not scanning.
        Menu_File_Export.IsEnabled = (!GetMainWindow?.IsScanRunning ?? false) && (GetMainWindow?.LANDeviceViewModels.Count > 0);
        // Example: not running and 3 devices gives (!false ?? false) = true and 3 > 0, so the item
        // is enabled; with no MainWindow the ?? false and the lifted comparison both make it
        // disabled.
        ClearHistoryButton.IsEnabled = (!GetMainWindow?.IsScanRunning ?? false) && (GetMainWindow?.LANDeviceViewModels.Count > 0);
        // Adds a third condition on top of the Export rule: with 3 devices and no selected row in
        // DevicesDataGrid, Show history stays disabled.
        ShowHistoryButton.IsEnabled = !GetMainWindow?.IsScanRunning == true && GetMainWindow?.LANDeviceViewModels.Count > 0 && GetMainWindow?.DevicesDataGrid.SelectedItem != null;
    }

    #endregion PublicMethods

    #region EventHandlers

    /// <summary>
    /// Applies the filter entered in the filter control.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void FilterControlOverview_UpdateFilterEvent(object sender, EventArgs e)
    {
        // The filter control raises the event with its text box as sender, and the text is read
        // from that text box.
        var textBox = sender as TextBox;
        Filter = textBox.Text;
        // Stores the text before passing it on, so the collection's filter and this control's
        // Filter field always hold the same string.
        GetMainWindow?.LANDeviceViewModels.SetFilter(Filter);
    }

    /// <summary>
    /// Filters the data grid when something is entered in the filter textbox.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    internal void CollectionViewSource_Filter(object sender, FilterEventArgs e)
    {
        // Items of any other type leave e.Accepted at the value the event arrived with.
        if (e.Item is LANDeviceViewModel device)
        {
            // Clears SearchText and rejects the item up front, so a match from an earlier filter
            // pass does not keep its old search text.
            device.SearchText = "";
            e.Accepted = false;
            if (!string.IsNullOrEmpty(Filter))
            {
                // Accepts the item when Name or Description contains the filter, ignoring case;
                // for example, a filter of "pri" matches a device named "Printer-01".
                if (device.Name.ToLower(CultureInfo.InvariantCulture).IndexOf(Filter, StringComparison.InvariantCultureIgnoreCase) >= 0 || device.Description.ToLower(CultureInfo.InvariantCulture).IndexOf(Filter, StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    // Only matching items carry the filter text in SearchText.
                    device.SearchText = Filter;
                    e.Accepted = true;
                    return;
                }
                e.Accepted = false;
                return;
            }
            // An empty filter accepts every device and leaves SearchText empty.
            e.Accepted = true;
        }
    }

    /// <summary>
    /// Export the results.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void ExportButton_Click(object sender, RoutedEventArgs e)
    {
        GetMainWindow?.Export();
        // Re-evaluates the enabled states in case the export changed the scan state or the device
        // list.
        Update();
    }

    /// <summary>
    /// Clear the history.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void ClearHistory_Click(object sender, RoutedEventArgs e)
    {
        GetMainWindow?.ClearHistory();
        // If clearing removes the devices, Export, Clear history and Show history become disabled
        // here.
        Update();
    }

    /// <summary>
    /// Show the device history.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void ShowHistoryButton_Click(object sender, RoutedEventArgs e)
    {
        GetMainWindow?.ShowDeviceHistory();
        // Refreshes the controls because the history view may change the selection or the device
        // list.
        Update();
    }

    /// <summary>
    /// Show the Settings form for change Lanytix settings.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void SettingsButton_Click(object sender, RoutedEventArgs e)
    {
        // Saves the current configuration before the dialog can change it; on cancel, the else
        // branch calls AppConfig.Init instead of saving.
        AppConfig.Save();
        SettingsDialog settingsDialog = new();

        // If the user canceled the configuration dialog, the original configuration is restored.
        if (settingsDialog.ShowDialog() == true)
        {
            // Update config file
            AppConfig.Save();

            // When the culture has been changed, the app will be restarted.
            if (settingsDialog.LanguageChanged)
            {
                // Applies the newly chosen culture before restarting, so the restarted app starts
                // with that language.
                UICulture.SetCurrentCulture(AppConfig.LanguageCulture);
                ((App)Application.Current).Restart();
                // Returning here skips the view-mode check, so when both the language and the view
                // mode change, only the restart happens.
                return;
            }

            if (settingsDialog.AppViewModeChanged)
            {
                // Switches the main window's resource scheme without a restart.
                GetMainWindow?.ToggleResourceSheme();
            }
        }
        else
            AppConfig.Init();
    }

    /// <summary>
    /// Closes the app when File_Exit is clicked in the menu.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void Menu_File_Exit_Click(object sender, RoutedEventArgs e)
    {
        // The app is closed.
        Application.Current.MainWindow.Close();
    }

    /// <summary>
    /// Open the online help.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void Menu_Help_OnlineHelp_Click(object sender, RoutedEventArgs e)
    {
        // The WebAddress of Lanytix help will be open into a browser.
        Browser.OpenBrowser(Config.ProductURI.OnlineHelpURI);
    }

    /// <summary>
    /// Open the check updatepage.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void Menu_Help_CheckUpdate_Click(object sender, RoutedEventArgs e)
    {
        // The WebAddress of the Lanytix update check will be open into a browser.
        Browser.OpenBrowser(Config.ProductURI.CheckUpdateURI);
    }

    /// <summary>
    /// Open the changelog page.
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void Menu_Help_ChangeLog_Click(object sender, RoutedEventArgs e)
    {
        // The WebAddress of Lanytix change log will be open into a browser.
        Browser.OpenBrowser(Config.ProductURI.ChangeLogURI);
    }

    /// <summary>
    /// Opens Lanytix About dialog
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">The event</param>
    private void Menu_Help_About_Click(object sender, RoutedEventArgs e)
    {
        AboutDialog aboutDialog = new();
        // Opens the About dialog modally, blocking until it closes; its result is not used.
        aboutDialog.ShowDialog();
    }

    #endregion EventHandlers
}
