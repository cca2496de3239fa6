/*
 * Placeholder control showing a title, text, an icon template and a wait flag. Its Click event
 * attaches directly to the inner GridToClick grid through the left-mouse-down routed event.
 * Subscribing switches the grid's cursor to a hand. When loaded, the control tries to put the
 * application icon into ProductLogo and ignores any failure.
 */
using MelsaRa.Shared.Lib.UI.Support;
using System.Windows;
using System.Windows.Controls;

namespace MelsaRa.Lanytix.WinApp.UIElements
{
    /// <summary>
    /// Interaction logic for HintWhenEmpty.xaml
    /// </summary>
    public partial class HintWhenEmpty : UserControl
    {
        public HintWhenEmpty()
        {
            InitializeComponent();

            // Handlers added after construction get the hand cursor from the Click add accessor
            // instead.
            if (ClickEventSubscribed)
            {
                GridToClick.Cursor = System.Windows.Input.Cursors.Hand;
            }
        }


        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(HintWhenEmpty));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(HintWhenEmpty));

        public static readonly DependencyProperty IconPathProperty = DependencyProperty.Register("IconPath", typeof(DataTemplate), typeof(HintWhenEmpty));

        public static readonly DependencyProperty WaitProgressProperty = DependencyProperty.Register("WaitProgress", typeof(bool), typeof(HintWhenEmpty));

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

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

        public bool WaitProgress
        {
            get => (bool)GetValue(WaitProgressProperty);
            set => SetValue(WaitProgressProperty, value);
        }

        /// <summary>
        /// Reusing MouseLeftButtonDownEvent makes Click fire on a left button press over
        /// GridToClick, not on release.
        /// </summary>
        public static readonly RoutedEvent ClickEvent = UIElement.MouseLeftButtonDownEvent.AddOwner(typeof(HintWhenEmpty));

        public event RoutedEventHandler Click
        {
            add { GridToClick.AddHandler(ClickEvent, value); ClickEventSubscribed = true; GridToClick.Cursor = System.Windows.Input.Cursors.Hand; }
            // Removing any one handler clears the flag even if others remain, and the cursor is
            // left as it was.
            remove { GridToClick.RemoveHandler(ClickEvent, value); ClickEventSubscribed = false; }
        }

        private bool ClickEventSubscribed = false;

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any failure loading the icon is swallowed, leaving ProductLogo's source
                // unchanged.
                ProductLogo.Source = AppIcon.GetIcon("pack://application:,,,/;component/Resources/appicon.ico");
            }
            catch
            {

            }
        }

        
    }
}
