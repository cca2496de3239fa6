using System.Reflection;
using System.Windows;

namespace MelsaRa.Lanytix.WinApp.UI.Dialogs;

/// <summary>
/// AboutDialog.xaml interaction logic: the product's name and version.
/// </summary>
public partial class AboutDialog : Window
{
    public AboutDialog()
    {
        InitializeComponent();
        Owner = Application.Current.MainWindow;
        VersionText.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
    }
}
