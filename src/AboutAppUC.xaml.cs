/*
 * About panel that fills its version run from App.currentVersion at construction and collapses its
 * own grid when closed.
 */
using System.Windows;
using System.Windows.Controls;

namespace UndoIt
{
    public partial class AboutAppUC : UserControl
    {
        public AboutAppUC()
        {
            InitializeComponent();


            this.runCurrentVersion.Text = App.currentVersion;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.grdAboutApp.Visibility = Visibility.Collapsed;
        }
    }
}
