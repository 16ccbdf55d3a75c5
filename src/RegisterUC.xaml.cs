/*
 * Lets the user activate the program with an email and serial number. The email is joined with
 * App.softName and App.activeVersion, passed to Security.CreateLicenseKey, and the result is
 * compared with the entered serial. On a match, activation is recorded in the registry, in an
 * encrypted file and in App state, and the version label resource is swapped. The bubbling Tap
 * event is then raised so a parent can react, and the register grid is collapsed. Cancel hides the
 * grid and clears the inputs.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace UndoIt
{
    /// <summary>
    /// Interaction logic for RegisterUC.xaml
    /// </summary>
    public partial class RegisterUC : UserControl
    {
        /// <summary>
        /// Set to true just before Tap is raised, so Tap handlers already see the successful
        /// result.
        /// </summary>
        public bool IsRegisterSuccessfully { get; set; }
        /// <summary>
        /// Blocks a second registration while the await below is pending; each return path resets
        /// it to false.
        /// </summary>
        private bool isRegisterClicked;
        // Create a custom routed event by first registering a RoutedEventID
        // This event uses the bubbling routing strategy
        public static readonly RoutedEvent TapEvent = EventManager.RegisterRoutedEvent(
            "Tap", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RegisterUC));

        // Provide CLR accessors for the event
        public event RoutedEventHandler Tap
        {
            add { AddHandler(TapEvent, value); }
            remove { RemoveHandler(TapEvent, value); }
        }

        public RegisterUC()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the inputs and message means the next time the grid is shown it starts
            // empty.
            grdRegister.Visibility = Visibility.Collapsed;
            txbYourEmail.Text = "";
            txbSerialNumber.Text = "";
            tblNotification.Text = "";
        }

        private void purchaseNow_Click(object sender, RoutedEventArgs e)
        {
            // Purchase app
            Process.Start(new ProcessStartInfo(App.purchaseLinkApp));
            // Marking the click handled stops it bubbling further to parent elements.
            e.Handled = true;
        }

        private async void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            if (!isRegisterClicked)
            {
                isRegisterClicked = true;

                if (string.IsNullOrWhiteSpace(txbYourEmail.Text) == true)
                {
                    tblNotification.Text = FindResource("please_enter_your_email").ToString();
                    txbYourEmail.Focus();

                    isRegisterClicked = false;
                    return;
                }

                if (string.IsNullOrWhiteSpace(txbSerialNumber.Text) == true)
                {
                    tblNotification.Text = FindResource("please_enter_your_serial_number").ToString();
                    txbSerialNumber.Focus();

                    isRegisterClicked = false;
                    return;
                }

                // Trimming and upper-casing means surrounding spaces and letter case in the typed
                // text do not change the key built from it.
                string yourEmail = txbYourEmail.Text.Trim().ToUpper();
                string serialNumber = txbSerialNumber.Text.Trim().ToUpper();

                Security security = new Security();

                string licenseContent = string.Format("{0}_{1}_{2}", App.softName, App.activeVersion, yourEmail);

                string sResult = security.CreateLicenseKey(licenseContent);

                bool isCompare = security.CompareSerialNumber(serialNumber, sResult);

                if (isCompare)
                {
                    tblNotification.Text = FindResource("activation_was_successful").ToString();
                    Registry.SetValue(App.keyNameRegistry, App.valueNameRegistry, true);
                    // The email is stored lower-cased, matching App.yourEmail below, while the
                    // serial keeps its upper-cased form.
                    security.EncryptFile(yourEmail.ToLower(), serialNumber, "ResInfo.dat", "EncryptReg.dat");
                    App.isActivation = true;
                    Application.Current.Resources["unregistered_version"] = FindResource("pro_version").ToString();
                    App.yourEmail = yourEmail.ToLower();

                    // Keeps the success message visible for one second before the grid collapses;
                    // isRegisterClicked still blocks new clicks during the wait.
                    await System.Threading.Tasks.Task.Delay(1000);

                }
                else
                {
                    tblNotification.Text = FindResource("activation_was_unsuccessful").ToString();
                    txbYourEmail.Focus();
                }

                // This tests App.isActivation rather than isCompare, so it also runs when the app
                // was activated earlier, even if this attempt failed.
                if (App.isActivation)
                {
                    IsRegisterSuccessfully = true;
                    RaiseEvent(new RoutedEventArgs(RegisterUC.TapEvent, this));

                    grdRegister.Visibility = Visibility.Collapsed;
                }

                isRegisterClicked = false;
            }
        }
    }
}
