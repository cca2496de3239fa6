using System.Collections.ObjectModel;
using System.Windows.Data;

namespace MelsaRa.Lanytix.WinApp.ViewModel;

/// <summary>
/// The devices of the grid, with the filtered view that the grid shows.
/// </summary>
public class LANDeviceViewModelCollection : ObservableCollection<LANDeviceViewModel>
{
    public LANDeviceViewModelCollection() => ViewSource = new CollectionViewSource { Source = this };

    public CollectionViewSource ViewSource { get; }

    /// <summary>
    /// Applies the filter again; the filter rule reads the filter text itself.
    /// </summary>
    public void SetFilter(string filter) => ViewSource.View.Refresh();
}
