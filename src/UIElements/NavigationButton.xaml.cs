/*
 * Navigation entry control exposing text, an icon template and a separator flag. Its Click event
 * forwards handlers to the inner Button's standard click routed event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MelsaRa.Lanytix.WinApp.UIElements
{
    /// <summary>
    /// Interaction logic for NavigationButton.xaml
    /// </summary>
    public partial class NavigationButton : UserControl
    {
        public NavigationButton()
        {
            InitializeComponent();

            // Set with SetValue, so the separator shows by default. A value given in XAML where
            // the control is used is applied after construction and can override it.
            HasSeperator = true;
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(NavigationButton));
        public static readonly DependencyProperty IconPathProperty = DependencyProperty.Register("IconPath", typeof(DataTemplate), typeof(NavigationButton));

        public static readonly DependencyProperty HasSeperatorProperty = DependencyProperty.Register("HasSeperator", typeof(bool), typeof(NavigationButton));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public DataTemplate IconPath
        {
            get => (DataTemplate)GetValue(IconPathProperty);
            set => SetValue(IconPathProperty, value);
        }

        public bool HasSeperator
        {
            get => (bool)GetValue(HasSeperatorProperty);
            set => SetValue(HasSeperatorProperty, value);
        }

        /// <summary>
        /// AddOwner shares ButtonBase.ClickEvent, so handlers attached through this event run when
        /// the inner button raises its normal click.
        /// </summary>
        public static readonly RoutedEvent ClickEvent = ButtonBase.ClickEvent.AddOwner(typeof(NavigationButton));

        public event RoutedEventHandler Click
        {
            // Handlers are attached to Button rather than this control, so the sender they receive
            // is the inner button.
            add { Button.AddHandler(ClickEvent, value);  }
            remove { Button.RemoveHandler(ClickEvent, value); }
        }

       
    }
}
