/*
 * Toolbar and menu for the main window. Each click handler forwards to a MainWindow method, such
 * as starting or stopping a scan, selecting a tab, exporting or clearing history, and then calls
 * Update. Update sets button visibility and enablement from the scan state, the device list and
 * the grid selection. The control also keeps the current text filter, passes it to the device
 * list, and filters LANDeviceViewModel items for a CollectionViewSource by name or description.
 * When the application's main window is not a MainWindow, calls are skipped and Update treats the
 * scan as stopped with no devices.
 */
using MelsaRa.Lanytix.LibEngine.Config;
using MelsaRa.Lanytix.WinApp.ViewModel;
using MelsaRa.Shared.Lib.UI.Support;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace MelsaRa.Lanytix.WinApp.UIElements
{
    /// <summary>
    /// Interaction logic for NavigationControl.xaml
    /// </summary>
    public partial class NavigationControl : UserControl
    {
        /// <summary>
        /// Looked up on every access, so it follows whichever window is the application's main
        /// window at that moment.
        /// </summary>
        private MainWindow GetMainWindow
        {
            get { return Application.Current.MainWindow as MainWindow; }
        }



        public NavigationControl()
        {
            InitializeComponent();
        }

        readonly Brush _standardBrush = new SolidColorBrush(Color.FromArgb(0x00, 0x00, 0x00, 0x00));


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The filter box's event feeds Filter; Update then sets the initial button states.
            FilterControlOverview.UpdateFilterEvent += FilterControlOverview_UpdateFilterEvent;

            Update();
        }

        private void MenuStart_OnClick(object sender, RoutedEventArgs e)
        {
            StartButton_Click(sender, e);
        }

        private void Exit_OnClick(object sender, RoutedEventArgs e)
        {
            GetMainWindow?.Close();
        }

        private void HelpMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://help.example/91411"));
        }

        private void StartButton_Click(object sender, RoutedEventArgs e)
        {
            GetMainWindow?.StartScan();
            Update();
        }

        private void StopButton_Click(object sender, RoutedEventArgs e)
        {
            GetMainWindow?.StopScan();
            Update();
        }

        private void MenuStop_Click(object sender, RoutedEventArgs e)
        {
            StopButton_Click(sender, e);
        }

        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            // When the main window is missing, the null-conditional skips SelectStep entirely, so
            // the null tab argument is never used.
            GetMainWindow?.SelectStep(GetMainWindow?.Tab_Main_Settings);
            Update();
        }

        private void MelsaRaLogo_Click(object sender, RoutedEventArgs e)
        {
            Browser.OpenBrowser(ProductURI.Homepage);
        }

        private void Info_Click(object sender, RoutedEventArgs e)
        {
            GetMainWindow?.SelectStep(GetMainWindow?.Tab_About);
            Update();
        }

        public void Update()
        {
            // ?? binds tighter than ?:, so a missing window counts as not running: Stop is
            // collapsed and Start is visible.
            StopButton.Visibility = GetMainWindow?.IsScanRunning ?? false ? Visibility.Visible : Visibility.Collapsed;
            StartButton.Visibility = GetMainWindow?.IsScanRunning ?? false ? Visibility.Collapsed : Visibility.Visible;
            // Comparing the nullable result with false disables the button when the window is
            // missing, when a scan is running, or when the device list is empty.
            ExportButton.IsEnabled = (GetMainWindow?.IsScanRunning == false) && ((GetMainWindow?.LANDeviceViewModels.Count ?? 0) > 0);
            ClearHistoryButton.IsEnabled = (GetMainWindow?.IsScanRunning == false) && ((GetMainWindow?.LANDeviceViewModels.Count ?? 0) > 0);
            // Showing history additionally needs a selected row in DevicesDataGrid.
            ShowHistoryButton.IsEnabled = (GetMainWindow?.IsScanRunning == false) && ((GetMainWindow?.LANDeviceViewModels.Count ?? 0) > 0) && (GetMainWindow?.DevicesDataGrid.SelectedItem != null);
        }


        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// An empty string means no filter; CollectionViewSource_Filter then accepts every device.
        /// </summary>
        private string Filter = "";

        private void FilterControlOverview_UpdateFilterEvent(object sender, System.EventArgs e)
        {
            // Expects the sender to be the filter TextBox. Its text becomes Filter and is handed
            // to the device list.
            TextBox textBox = sender as TextBox;

            Filter = textBox.Text;

            GetMainWindow?.LANDeviceViewModels.SetFilter(Filter);
        }

        private void CollectionViewSource_Filter(object sender, FilterEventArgs e)
        {
            // Items that are not LANDeviceViewModel leave e.Accepted untouched.
            if (e.Item is LANDeviceViewModel dataRecord)
            {
                // SearchText is cleared first, so items that no longer match drop earlier match
                // text. A matching item gets the filter text back below.
                dataRecord.SearchText = "";

                e.Accepted = false;

                if (!string.IsNullOrEmpty(Filter))
                {
                    // Matches a substring in the name or description, ignoring case. For example,
                    // the filter "rout" accepts a device named "Router".
                    if ((dataRecord.Name.ToLower(CultureInfo.InvariantCulture).IndexOf(Filter, System.StringComparison.InvariantCultureIgnoreCase) >= 0) ||
                        (dataRecord.Description.ToLower(CultureInfo.InvariantCulture).IndexOf(Filter, System.StringComparison.InvariantCultureIgnoreCase) >= 0))
                    {
                        dataRecord.SearchText = Filter;
                        e.Accepted = true;
                    }
                    else
                    {
                        e.Accepted = false;
                    }
                }
                else
                {
                    e.Accepted = true;
                }
            }
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            GetMainWindow?.Export();
            Update();
        }

        private void ClearHistory_Click(object sender, RoutedEventArgs e)
        {
            GetMainWindow?.ClearHistory();
            Update();
        }

        private void ShowHistoryButton_Click(object sender, RoutedEventArgs e)
        {
            GetMainWindow?.ShowDeviceHistory();
            Update();
        }
    }
}
