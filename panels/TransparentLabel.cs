using System.Drawing;
using System.Windows.Forms;

namespace UndoIt.RangeTree
{
    /// <summary>
    /// A veil laid over other controls: its colour is painted at Opacity percent.
    /// </summary>
    public class TransparentLabel : Label
    {
        public int Opacity { get; set; }
        public Color TransparentBackColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var brush = new SolidBrush(Color.FromArgb(Opacity * 255 / 100, TransparentBackColor)))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
