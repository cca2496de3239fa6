/*
 * User control that exposes an icon template and a string as dependency properties. It turns its
 * inner button's click into a bubbling AddClick routed event that parent elements can handle.
 */
using System.Windows;
using System.Windows.Controls;

namespace MelsaRa.Lanytix.WinApp.UIElements
{
    /// <summary>
    /// Interaction logic for DashboardGrid.xaml
    /// </summary>
    public partial class DashboardGrid : UserControl
    {
        public DashboardGrid()
        {
            InitializeComponent();
            // Setting the DataContext on the inner grid, not on the control, lets the XAML bind to
            // IconPath and SysItems by name. A DataContext that a parent gives the control itself
            // is left inherited.
            MainGrid.DataContext = this;
        }

        public static readonly DependencyProperty IconPathProperty = DependencyProperty.Register("IconPath", typeof(DataTemplate), typeof(DashboardGrid));

        public static readonly DependencyProperty SysItemsProperty = DependencyProperty.Register("SysItems", typeof(string), typeof(DashboardGrid));

        public DataTemplate IconPath
        {
            get => (DataTemplate)GetValue(IconPathProperty);
            set => SetValue(IconPathProperty, value);
        }

        public string SysItems
        {
            get => (string)GetValue(SysItemsProperty);
            set => SetValue(SysItemsProperty, value);
        }

        /// <summary>
        /// Bubble routing lets any ancestor handle AddClick without holding a reference to this
        /// control.
        /// </summary>
        public static readonly RoutedEvent AddClickEvent = EventManager.RegisterRoutedEvent("AddClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DashboardGrid));

        public event RoutedEventHandler AddClick
        {
            add { this.AddHandler(AddClickEvent, value); }
            remove { this.RemoveHandler(AddClickEvent, value); }
        }

        void RaiseAddClickEvent()
        {
            this.RaiseEvent(new RoutedEventArgs(AddClickEvent));
        }

        protected void OnAddClick()
        {
            this.RaiseAddClickEvent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // RaiseEvent makes this control the event source, so handlers see the control rather
            // than the inner button.
            RaiseAddClickEvent();
        }
    }
}
