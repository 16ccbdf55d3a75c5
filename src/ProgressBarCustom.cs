/*
 * A ProgressBar and a centred TextBlock share one Grid cell, so the text sits on top of the bar.
 * Callers place ParGrid and set PerCompleted.
 */
using System.Windows;
using System.Windows.Controls;

namespace UndoIt
{
    /// <summary>
    /// The scan page's progress bar with its percentage written over it.
    /// </summary>
    public class ProgressBarCustom
    {
        private readonly ProgressBar progressBar = new ProgressBar { Minimum = 0, Maximum = 100, Height = 22 };
        private readonly TextBlock tblPercent = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };

        public ProgressBarCustom()
        {
            ParGrid = new Grid();
            ParGrid.Children.Add(progressBar);
            ParGrid.Children.Add(tblPercent);
            // Setting the property, not the bar alone, makes the text read "0%" from the start.
            PerCompleted = 0;
        }

        public Grid ParGrid { get; private set; }

        public double PerCompleted
        {
            get { return progressBar.Value; }
            set
            {
                progressBar.Value = value;
                // The text shows the number as given, so 42.5 reads "42.5%".
                tblPercent.Text = value + "%";
            }
        }
    }
}
