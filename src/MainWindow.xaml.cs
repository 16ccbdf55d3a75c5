/*
 * The main window's code-behind picks the saved language, loads the window, and opens pages over
 * the home. Before InitializeComponent, the constructor turns the language setting into a language
 * dictionary and merges it into the application's resources. It then registers itself as
 * App.mainWindow and hides the scan page. Each button handler opens a page by making that page's
 * grid visible.
 */
using System;
using System.Windows;

namespace UndoIt
{
    /// <summary>
    /// The main window: its header and the home, from which each page opens over it.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            /* Language of the last session */
            switch (Properties.Settings.Default.language)
            {
                case 1: App.currentLanguage.Source = new Uri(@"..\Languages\French.xaml", UriKind.Relative); break;
                case 2: App.currentLanguage.Source = new Uri(@"..\Languages\German.xaml", UriKind.Relative); break;
                case 3: App.currentLanguage.Source = new Uri(@"..\Languages\Spanish.xaml", UriKind.Relative); break;
                case 4: App.currentLanguage.Source = new Uri(@"..\Languages\Japanese.xaml", UriKind.Relative); break;
                // Setting 0, and any number outside 1 to 4, falls back to English.
                default: App.currentLanguage.Source = new Uri(@"..\Languages\English.xaml", UriKind.Relative); break;
            }
            // The merge comes before InitializeComponent, so the language resources are already in
            // place when the window's content is built.
            Application.Current.Resources.MergedDictionaries.Add(App.currentLanguage);

            InitializeComponent();
            App.mainWindow = this;
            // The scan page is part of the window from the start, so it is collapsed here and
            // shown only on request.
            scanAllPageUC.grdScanAllPage.Visibility = Visibility.Collapsed;
        }

        private void btnScanAll_Click(object sender, RoutedEventArgs e)
        {
            scanAllPageUC.grdScanAllPage.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The scan-now signal opens the same scan page as btnScanAll_Click.
        /// </summary>
        private void HandleScanNowSignal(object sender, RoutedEventArgs e)
        {
            scanAllPageUC.grdScanAllPage.Visibility = Visibility.Visible;
        }

        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            settingsPageUC.grdSettingsPage.Visibility = Visibility.Visible;
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            helpPageUC.grdHelpPage.Visibility = Visibility.Visible;
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            aboutAppUC.grdAboutApp.Visibility = Visibility.Visible;
        }
    }
}
