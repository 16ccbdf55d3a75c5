/*
 * Confirmation overlay shown before saving files. No hides the panel without raising anything. Yes
 * sets IsYesSaveFile, hides the panel and raises the bubbling Tap event, so a parent handler can
 * read the flag from the event source.
 */
using System.Windows;
using System.Windows.Controls;

namespace UndoIt
{
    //================================================================================
    // Interaction logic for Warning Save File UC
    //================================================================================
    public partial class WarningSaveFileUC : UserControl
    {
        //================================================================================
        // Handle key and Routed event
        //================================================================================
        public static readonly RoutedEvent TapEvent = EventManager.RegisterRoutedEvent("Tap", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WarningSaveFileUC));
        /// <summary>
        /// Wrapper that lets Tap be attached in XAML or code; handlers are stored through the
        /// routed-event system.
        /// </summary>
        public event RoutedEventHandler Tap
        {
            add { this.AddHandler(TapEvent, value); }
            remove { this.RemoveHandler(TapEvent, value); }
        }


        //================================================================================
        // Get/Set the value IsYesSaveFile
        //================================================================================
        public bool IsYesSaveFile
        {
            get { return isYesSaveFile; }
            set { isYesSaveFile = value; }
        }
        /// <summary>
        /// Set only by the Yes button and never cleared in this control, so after one Yes it stays
        /// true for later openings.
        /// </summary>
        private bool isYesSaveFile;



        //================================================================================
        // Constructor
        //================================================================================
        public WarningSaveFileUC()
        {
            InitializeComponent();
        }

        //================================================================================
        // Event handle for button No Save File
        //================================================================================
        private void btnNoSaveFile_Click(object sender, RoutedEventArgs e)
        {
            // No leaves IsYesSaveFile as it was and raises no Tap, so parents are not told the
            // panel closed.
            grdWarningSaveFileUC.Visibility = Visibility.Hidden;
        }

        //================================================================================
        // Event handle for button Yes Save File
        //================================================================================
        private void btnYesSaveFile_Click(object sender, RoutedEventArgs e)
        {
            IsYesSaveFile = true;
            grdWarningSaveFileUC.Visibility = Visibility.Hidden;
            // Raised last, so handlers see the flag already set and the panel already hidden.
            RaiseEvent(new RoutedEventArgs(TapEvent, this));
        }
    }
}
