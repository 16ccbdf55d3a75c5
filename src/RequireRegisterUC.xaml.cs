/*
 * Overlay panel asking the user to register. Purchase Now opens the purchase link and Cancel hides
 * the panel silently. Register sets IsRequireRegister, hides the panel and raises the bubbling Tap
 * event, so a parent handler can read the flag from the event source.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace UndoIt
{
    public partial class RequireRegisterUC : UserControl
    {
        //================================================================================
        // Handle key and Routed event
        //================================================================================
        public static readonly RoutedEvent TapEvent = EventManager.RegisterRoutedEvent("Tap", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RequireRegisterUC));
        /// <summary>
        /// CLR wrapper so handlers can attach to Tap in XAML or code; they are stored through the
        /// element's routed-event system rather than a delegate field.
        /// </summary>
        public event RoutedEventHandler Tap
        {
            add { this.AddHandler(TapEvent, value); }
            remove { this.RemoveHandler(TapEvent, value); }
        }


        //================================================================================
        // Get/Set the value IsRequireRegister
        //================================================================================
        public bool IsRequireRegister
        {
            get { return isRequireRegister; }
            set { isRequireRegister = value; }
        }
        /// <summary>
        /// Only the Register button sets this to true, and nothing in this control sets it back to
        /// false, so it stays true for later openings of the panel.
        /// </summary>
        private bool isRequireRegister;



        //================================================================================
        // Constructor
        //================================================================================
        public RequireRegisterUC()
        {
            InitializeComponent();
        }

        //================================================================================
        // Event handle for button Purchase Now
        //================================================================================
        private void purchaseNow_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo(App.purchaseLinkApp));
            // Marks the routed click as handled so it does not bubble on to parent handlers.
            e.Handled = true;
        }

        //================================================================================
        // Event handle for button Cancel
        //================================================================================
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel raises no Tap event, so listeners are never told the panel closed.
            grdRequireRegister.Visibility = Visibility.Hidden;
        }

        //================================================================================
        // Event handle for button Register
        //================================================================================
        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            IsRequireRegister = true;
            grdRequireRegister.Visibility = Visibility.Hidden;
            // Raised after the flag is set and the panel hidden, so a handler that reads
            // IsRequireRegister from the source sees true.
            RaiseEvent(new RoutedEventArgs(TapEvent, this));
        }
    }
}
