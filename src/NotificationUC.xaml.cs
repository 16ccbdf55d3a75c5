/*
 * Notification panel that hides itself by collapsing its grid when the close button is clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace UndoIt
{
    public partial class NotificationUC : UserControl
    {
        public NotificationUC()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.grdNotification.Visibility = Visibility.Collapsed;
        }
    }
}
