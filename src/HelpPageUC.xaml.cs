/*
 * Help page that takes its header title from the "help" resource, collapses its grid when the back
 * signal arrives, and opens hyperlinks with Process.Start.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace UndoIt
{

    public partial class HelpPageUC : UserControl
    {
        public HelpPageUC()
        {
            InitializeComponent();
            // SetResourceReference keeps the title tied to the resource key, so the title changes
            // if the resource is replaced.
            this.headerPageUC.tblTitle.SetResourceReference(TextBlock.TextProperty, "help");

        }

        private void HandledBackToHomeSignal(object sender, RoutedEventArgs e)
        {
            this.grdHelpPage.Visibility = Visibility.Collapsed;
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
