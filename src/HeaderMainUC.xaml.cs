/*
 * Title bar for the main window. Dragging the header moves App.mainWindow, and the buttons
 * minimize it, switch it between maximized and normal, or close it. Every handler acts on the
 * static App.mainWindow, which must be set before the header is used.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UndoIt
{
    public partial class HeaderMainUC : UserControl
    {
        public HeaderMainUC()
        {
            InitializeComponent();
        }

        private void grdHeaderMain_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App.mainWindow.DragMove();
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            App.mainWindow.WindowState = WindowState.Minimized;
        }

        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            // Any state other than Normal, including Minimized, goes back to Normal.
            if(App.mainWindow.WindowState == WindowState.Normal)
            {
                App.mainWindow.WindowState = WindowState.Maximized;
            }else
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
