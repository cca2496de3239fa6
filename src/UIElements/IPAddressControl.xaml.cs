/*
 * Edits an IPv4 address through four text boxes, IP1 to IP4, and keeps the IPAddress dependency
 * property in step both ways. Setting the property writes its bytes into the boxes under the
 * _showing guard. Each text change rebuilds the address from the boxes, stores it as the
 * property's current value unless the guard is set, and raises the bubbling Changed event.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace MelsaRa.Lanytix.WinApp.UIElements
{
    /// <summary>
    /// Interaction logic for IPAddressControl.xaml
    /// </summary>
    public partial class IPAddressControl : UserControl
    {
        public IPAddressControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bindings to this registered property are two-way by default: a bound address is shown
        /// in the four text boxes, and typed values flow back (null while a field is incomplete).
        /// </summary>
        public static readonly DependencyProperty IPAddressProperty = DependencyProperty.Register("IPAddress", typeof(IPAddress), typeof(IPAddressControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
            {
                var control = (IPAddressControl)d;
                // Only a non-null address that differs from what the boxes already hold is pushed
                // into them. This keeps the setter's own SetCurrentValue from looping back here. A
                // null value leaves the boxes as they are.
                if (e.NewValue is IPAddress address && !address.Equals(control.IPAddress))
                    control.IPAddress = address;
            }));

        /// <summary>
        /// True while the setter fills the boxes, so the four resulting TextChanged calls do not
        /// write partial addresses into the property.
        /// </summary>
        bool _showing;


        public IPAddress IPAddress
        {
            get
            {
                try
                {
                    // Convert.ToByte throws on empty, non-numeric or out-of-range text such as
                    // 256. The getter therefore returns null until all four boxes hold values from
                    // 0 to 255.
                    return new IPAddress(new byte[] { Convert.ToByte(IP1.Text), 
                                                      Convert.ToByte(IP2.Text), 
                                                      Convert.ToByte(IP3.Text), 
                                                      Convert.ToByte(IP4.Text) });
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                // Expects a non-null address; only its first four bytes are shown.
                var bytes = value.GetAddressBytes();

                _showing = true;
                IP1.Text = bytes[0].ToString();
                IP2.Text = bytes[1].ToString();
                IP3.Text = bytes[2].ToString();
                IP4.Text = bytes[3].ToString();
                _showing = false;
                // SetCurrentValue changes the value without replacing a binding, so a two-way
                // binding on IPAddress stays in place.
                SetCurrentValue(IPAddressProperty, value);
            }
        }

        public static readonly RoutedEvent ChangedEvent = EventManager.RegisterRoutedEvent("Changed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IPAddressControl));

        public event RoutedEventHandler Changed
        {
            add { this.AddHandler(ChangedEvent, value); }
            remove { this.RemoveHandler(ChangedEvent, value); }
        }

        void RaiseChangedEvent()
        {
            RaiseEvent(new RoutedEventArgs(ChangedEvent));
        }

        protected void OnChanged()
        {
            RaiseChangedEvent();
        }

        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!_showing)
                SetCurrentValue(IPAddressProperty, IPAddress);
            RaiseChangedEvent();
        }
    }
}
