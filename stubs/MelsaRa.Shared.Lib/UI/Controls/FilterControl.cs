// Replaces the maker's shared library MelsaRa.Shared.Lib: a filter text box.
using System;
using System.Windows.Controls;

namespace MelsaRa.Shared.Lib.UI.Controls;

/// <summary>
/// A text box that raises UpdateFilterEvent, with the text box as sender, on each change of its text.
/// </summary>
public class FilterControl : UserControl
{
    public event EventHandler UpdateFilterEvent;

    public FilterControl()
    {
        var textBox = new TextBox { MinWidth = 150 };
        textBox.TextChanged += (sender, e) => UpdateFilterEvent?.Invoke(sender, EventArgs.Empty);
        Content = textBox;
    }
}
