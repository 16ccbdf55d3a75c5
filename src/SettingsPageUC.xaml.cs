/*
 * Drives the settings page: on load it fills the controls from the saved application settings and
 * the shared App state. Each radio button or year choice writes its number straight back to
 * Properties.Settings and saves it. A language choice also points App.currentLanguage at another
 * resource file and sets App.isLanguageChanged for other code. The update check runs on a worker
 * thread that loads a small XML document, compares its version with App.currentVersion and
 * switches between the waiting, up-to-date and download panels through the dispatcher.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace UndoIt
{
    public partial class SettingsPageUC : UserControl
    {
        #region Properties
        /// <summary>
        /// Kept so that a second Loaded event or click while a worker is still running does not
        /// start another one.
        /// </summary>
        Thread pageLoadedThread, checkForUpdateThread;
        #endregion

        #region Methods

        //================================================================================
        // Constructor
        //================================================================================
        public SettingsPageUC()
        {
            InitializeComponent();
            // Assignment default value of Page Header
            headerPageUC.tblTitle.SetResourceReference(TextBlock.TextProperty, "settings");
        }

        //================================================================================
        // Event handle for load screen Settings Page
        //================================================================================
        private void settingsPageUC_Loaded(object sender, RoutedEventArgs e)
        {
            // Only the exact Running state blocks a new thread; null or any other state, such as
            // Stopped, lets one start.
            if (pageLoadedThread == null || !(pageLoadedThread.ThreadState == System.Threading.ThreadState.Running))
            {
                pageLoadedThread = new Thread(() =>
                {
                    // All the work is control updates, so the whole body is marshalled back to the
                    // UI thread that owns these controls; the worker thread only schedules it.
                    Dispatcher.Invoke(() =>
                    {
                        // Assignment current version
                        tblCurrentVersion.Text = App.currentVersion.ToString();

                        // Assignment value for License if have activation
                        if (App.isActivation)
                        {
                            // Shows the registered email and hides the purchase option; when not
                            // activated, both keep their XAML values.
                            tblRegisteredTo.Text = App.yourEmail;
                            stpPurchaseNow.Visibility = Visibility.Hidden;
                        }

                        // Assignment the last scanned option (last week, last 3 months, last num year or the beginning of time)
                        switch (Properties.Settings.Default.last_time)
                        {
                            // The setting stores the index 0 to 3 that matches each scan radio's
                            // Uid; any other value leaves every scan radio as XAML set it.
                            case 0: rdoLast7Days.IsChecked = true; break;
                            case 1: rdoLast3Months.IsChecked = true; break;
                            case 2: rdoLastNumYear.IsChecked = true; break;
                            case 3: rdoTheBeginningOfTime.IsChecked = true; break;
                        }

                        // Assignment the language option (English, French, German, Spanish or Japanese)
                        switch (Properties.Settings.Default.language)
                        {
                            // Same scheme for language, 0 for English through 4 for Japanese,
                            // matching the Uid values that rdoLanguage_Check parses.
                            case 0: rdoEnglish.IsChecked = true; break;
                            case 1: rdoFrench.IsChecked = true; break;
                            case 2: rdoGerman.IsChecked = true; break;
                            case 3: rdoSpanish.IsChecked = true; break;
                            case 4: rdoJapanese.IsChecked = true; break;
                        }

                        // Event for change language
                        rdoEnglish.Checked += rdoLanguage_Check;
                        rdoFrench.Checked += rdoLanguage_Check;
                        rdoGerman.Checked += rdoLanguage_Check;
                        rdoSpanish.Checked += rdoLanguage_Check;
                        rdoJapanese.Checked += rdoLanguage_Check;

                        // Assignment value for button the number of year
                        btnNumYear.Content = Properties.Settings.Default.num_year_scan.ToString();
                    });
                });

                pageLoadedThread.Start();
            }
        }

        //================================================================================
        // Event change language
        //================================================================================
        private void rdoLanguage_Check(object sender, RoutedEventArgs e)
        {
            // The radio's Uid carries its language index as text; Convert.ToInt32 throws
            // FormatException if it is not a whole number, before anything is saved.
            RadioButton rdo = (RadioButton)sender;
            Properties.Settings.Default.language = Convert.ToInt32(rdo.Uid);
            Properties.Settings.Default.Save();

            // Setting Source reloads the shared dictionary from the chosen file. An index outside
            // 0 to 4 keeps the current source, but the index is still saved and a change is still
            // flagged.
            switch (Properties.Settings.Default.language)
            {
                case 0: App.currentLanguage.Source = new Uri(@"..\Languages\English.xaml", UriKind.Relative); break;
                case 1: App.currentLanguage.Source = new Uri(@"..\Languages\French.xaml", UriKind.Relative); break;
                case 2: App.currentLanguage.Source = new Uri(@"..\Languages\German.xaml", UriKind.Relative); break;
                case 3: App.currentLanguage.Source = new Uri(@"..\Languages\Spanish.xaml", UriKind.Relative); break;
                case 4: App.currentLanguage.Source = new Uri(@"..\Languages\Japanese.xaml", UriKind.Relative); break;
            }
            // A flag for other code to notice the language switch; nothing here clears it.
            App.isLanguageChanged = true;
        }

        //================================================================================
        // Event handle back to Home page
        //================================================================================
        private void HandledBackToHomeSignal(object sender, RoutedEventArgs e)
        {
            // Going back only hides this page's grid; the page's controls and the saved settings
            // stay as they are.
            grdSettingsPage.Visibility = Visibility.Hidden;
        }

        //================================================================================
        // Event for radio scan (last week, last 3 months, last num year or the beginning of time)
        //================================================================================
        private void rdoScan_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rdo = (RadioButton)sender;
            // Stores the Uid index: for example, a radio with Uid "1" saves 1, which the load
            // switch maps back to rdoLast3Months.
            Properties.Settings.Default.last_time = Convert.ToInt32(rdo.Uid);
            Properties.Settings.Default.Save();
        }

        //================================================================================
        // Event handle for show Context Menu of Number Year button
        //================================================================================
        private void btnNumYear_Click(object sender, RoutedEventArgs e)
        {
            btnNumYear.ContextMenu.IsOpen = true;
        }

        //================================================================================
        // Event handle for Select Number Year item in the Context Menu
        //================================================================================
        private void btnNumYearContextMenu_Click(object sender, RoutedEventArgs e)
        {
            Button btnYear = (Button)sender;
            // The menu item's content is the year count itself, so content "5" saves num_year_scan
            // = 5; non-numeric content throws FormatException.
            Properties.Settings.Default.num_year_scan = Convert.ToInt32(btnYear.Content);
            Properties.Settings.Default.Save();
            // The label is refreshed from the saved setting, so it shows the stored value.
            btnNumYear.Content = Properties.Settings.Default.num_year_scan.ToString();
            btnNumYear.ContextMenu.IsOpen = false;
        }

        //================================================================================
        // Event for hyperlink to open its link
        //================================================================================
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        //================================================================================
        // Event click button Check For Update
        //================================================================================
        private void hplCheckForUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (checkForUpdateThread == null || !(checkForUpdateThread.ThreadState == System.Threading.ThreadState.Running))
            {
                checkForUpdateThread = new Thread(() =>
                {
                    Dispatcher.Invoke(() =>
                    {
                        // Swaps the link for the waiting indicator and hides both result panels
                        // while the request runs.
                        tblCheckForUpdate.Visibility = Visibility.Hidden;
                        stpPleaseWaitingCheckForUpdate.Visibility = Visibility.Visible;
                        tblLatestVersion.Visibility = Visibility.Hidden;
                        stpDownload.Visibility = Visibility.Hidden;
                    });

                    string serverVersion;
                    try
                    {
                        // XDocument.Load fetches and parses the document at the URL. Element is
                        // called on the document, so the root itself must be named CurrentVersion;
                        // otherwise Element returns null, .Value throws, and control lands in the
                        // catch just as it does for a network or parse error.
                        serverVersion = XDocument.Load(App.versionLinkApp).Element("CurrentVersion").Value;
                    }
                    catch (Exception)
                    {
                        // Offline, or no version in the answer: the link comes back so the user can try again.
                        Dispatcher.Invoke(() =>
                        {
                            tblCheckForUpdate.Visibility = Visibility.Visible;
                            stpPleaseWaitingCheckForUpdate.Visibility = Visibility.Hidden;
                        });
                        // Returning here leaves both result panels hidden, as they were set before
                        // the request.
                        return;
                    }
                    // Keeps the waiting indicator up for one more second before a result replaces
                    // it.
                    Thread.Sleep(1000);

                    Version serverVer, currentVer;
                    bool isNewer = Version.TryParse(serverVersion, out serverVer) && Version.TryParse(App.currentVersion, out currentVer)
                        ? serverVer > currentVer
                        : serverVersion.CompareTo(App.currentVersion) == 1;

                    if (isNewer)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            tblCheckForUpdate.Visibility = Visibility.Hidden;
                            stpPleaseWaitingCheckForUpdate.Visibility = Visibility.Hidden;
                            tblLatestVersion.Visibility = Visibility.Hidden;
                            // A newer server version shows only the download panel.
                            stpDownload.Visibility = Visibility.Visible;
                        });
                    }
                    else
                    {
                        Dispatcher.Invoke(() =>
                        {
                            tblCheckForUpdate.Visibility = Visibility.Hidden;
                            stpPleaseWaitingCheckForUpdate.Visibility = Visibility.Hidden;
                            // The same or an older version shows only the up-to-date message.
                            tblLatestVersion.Visibility = Visibility.Visible;
                            stpDownload.Visibility = Visibility.Hidden;
                        });
                    }
                });

                checkForUpdateThread.Start();
            }
        }

        //================================================================================
        // Event click button Purchase Now
        //================================================================================
        private void purchaseNow_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo(App.purchaseLinkApp));
            e.Handled = true;
        }

        //================================================================================
        // Event click link Register
        //================================================================================
        private void hplRegister_Click(object sender, RoutedEventArgs e)
        {
            // Opens the embedded register panel and puts the cursor in the email box;
            // HandleRegisterSignal deals with the result.
            registerUC.grdRegister.Visibility = Visibility.Visible;
            registerUC.txbYourEmail.Focus();
        }

        //================================================================================
        // Event to handle when register successfully and close register page
        //================================================================================
        private void HandleRegisterSignal(object sender, RoutedEventArgs e)
        {
            // Expects the routed event to come from a RegisterUC, because the as cast gives null
            // for any other source. On success it applies the same email and purchase-panel
            // updates as an activated load; otherwise the page is left unchanged.
            if ((e.Source as RegisterUC).IsRegisterSuccessfully)
            {
                tblRegisteredTo.Text = App.yourEmail;
                stpPurchaseNow.Visibility = Visibility.Hidden;
            }
        }
        #endregion
    }
}
