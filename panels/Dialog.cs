/*
 * Builds a fixed-size modal box: a label holding the message, over a bottom strip of buttons. Each
 * button carries a DialogResult, so clicking it closes a box shown with ShowDialog and returns
 * that result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UndoIt
{
    /// <summary>
    /// The panels' message box: a message under a title, with the buttons that it is asked for.
    /// </summary>
    public class Dialog : Form
    {
        public Dialog(string message, bool yesNo, bool ok, bool cancel, string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 130);
            Controls.Add(new Label { Text = message, Location = new Point(12, 12), Size = new Size(336, 70) });
            // The strip flows right to left, so the first button added sits furthest right; with
            // yesNo and cancel the row reads Yes, No, Cancel.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            Controls.Add(buttons);
            if (cancel) buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel });
            if (ok) buttons.Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK });
            if (yesNo)
            {
                buttons.Controls.Add(new Button { Text = "No", DialogResult = DialogResult.No });
                buttons.Controls.Add(new Button { Text = "Yes", DialogResult = DialogResult.Yes });
            }
        }
    }
}
