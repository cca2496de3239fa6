/*
 * Progress display for a scan that can be driven from any thread, because Start, UpdateStatus and
 * End queue their UI work on the dispatcher. UpdateStatus shows only rising percentages, plus 0 as
 * a reset. It queues End once 100 is reached or the main window reports no scan running. End hides
 * the control and refreshes the navigation buttons.
 */
using MelsaRa.Shared.Lib.UI.Support;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MelsaRa.Lanytix.WinApp.UIElements
{
    /// <summary>
    /// Interaction logic for ScanProgressControl.xaml
    /// </summary>
    public partial class ScanProgressControl : UserControl
    {

        private MainWindow GetMainWindow
        {
            get { return Application.Current.MainWindow as MainWindow; }
        }

        public ScanProgressControl()
        {
            InitializeComponent();
        }

        public void Start()
        {
            // Queued on the dispatcher so worker threads may call this; the reset and the report
            // of 0 run later on the UI thread, in call order with other updates.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                LastPercent = 0;

                Visibility = Visibility.Visible;

            }));
            // Queued after the reset above, so 0 is drawn with the control already visible.
            UpdateStatus(0);
        }

        public void End()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    Visibility = Visibility.Collapsed;

                    GetMainWindow?.NavigationControl.Update();
                }
                catch
                {
                }

            }));
        }

        /// <summary>
        /// Highest percent shown so far; it is read and written only inside dispatcher callbacks.
        /// </summary>
        int LastPercent;

        public void UpdateStatus(int percent)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // For example, after 40 a late 35 is ignored, while 0 resets the bar.
                if (percent > LastPercent || percent == 0)
                {
                    LastPercent = percent;
                    ProgressBar.Value = percent;
                    ProgressText.Text = string.Format(Properties.Resources.ScanProgressControl_StatusText_Template, LastPercent);
                }

                // Checked even when the percent was dropped, so any report that arrives after the
                // scan stops hides the control.
                if((LastPercent==100) || (GetMainWindow?.IsScanRunning ==false))
                {
                    End();
                }
            }));
        }


        private void Hyperlink_RequestNavigate_Homepage(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Opens the product homepage directly and marks the event handled, so the hyperlink
            // does no navigation of its own.
            Browser.OpenBrowser(LibEngine.Config.ProductURI.HomeURI);
            e.Handled = true;
        }
    }
}
