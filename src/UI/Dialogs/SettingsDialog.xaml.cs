using System.Windows;
using MelsaRa.Lanytix.LibEngine;

namespace MelsaRa.Lanytix.WinApp.UI.Dialogs;

/// <summary>
/// SettingsDialog.xaml interaction logic: language and view mode.
/// </summary>
public partial class SettingsDialog : Window
{
    public bool LanguageChanged { get; private set; }

    public bool AppViewModeChanged { get; private set; }

    public SettingsDialog()
    {
        InitializeComponent();
        Owner = Application.Current.MainWindow;
        LanguageComboBox.SelectedValue = AppConfig.LanguageCulture;
        ViewModeComboBox.SelectedIndex = (int)AppConfig.ViewMode;
    }

    /// <summary>
    /// Takes the chosen values into AppConfig and notes which of them changed.
    /// </summary>
    private void OkButton_Click(object sender, RoutedEventArgs e)
    {
        LanguageChanged = (string)LanguageComboBox.SelectedValue != AppConfig.LanguageCulture;
        AppViewModeChanged = (AppViewMode)ViewModeComboBox.SelectedIndex != AppConfig.ViewMode;
        AppConfig.LanguageCulture = (string)LanguageComboBox.SelectedValue;
        AppConfig.ViewMode = (AppViewMode)ViewModeComboBox.SelectedIndex;
        DialogResult = true;
    }
}
