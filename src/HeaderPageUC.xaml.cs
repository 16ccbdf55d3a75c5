/*
 * Page header that repeats the main title bar's window controls on App.mainWindow and adds a menu
 * button that raises a bubbling Tap event. Pages that host it, such as HelpPageUC, set its title
 * text and can listen for Tap.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UndoIt
{
    public partial class HeaderPageUC : UserControl
    {
        /// <summary>
        /// Uses the same name as HardDiskSpaceOnWindowsUC's event, but a different owner type, so
        /// the two are separate routed events.
        /// </summary>
        public static readonly RoutedEvent TapEvent = EventManager.RegisterRoutedEvent("Tap", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HeaderPageUC));
        public event RoutedEventHandler Tap
        {
            add { AddHandler(TapEvent, value); }
            remove { RemoveHandler(TapEvent, value); }
        }

        public HeaderPageUC()
        {
            InitializeComponent();
        }

        private void btnMenu_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(HeaderPageUC.TapEvent, this));
        }

        private void grdHeaderPage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left mouse button is down, which is why it is wired to
            // MouseLeftButtonDown.
            App.mainWindow.DragMove();
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            App.mainWindow.WindowState = WindowState.Minimized;
        }

        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            // Minimized and Maximized both return to Normal.
            if (App.mainWindow.WindowState == WindowState.Normal)
            {
                App.mainWindow.WindowState = WindowState.Maximized;
            }
            else
            {
                App.mainWindow.WindowState = WindowState.Normal;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            App.mainWindow.Close();
        }
    }
}
