using System.Reflection;

namespace System.Windows.Forms.Extensions
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Turns double buffering on or off for a control, whose DoubleBuffered is protected.
        /// </summary>
        public static void DoubleBuffered(this Control control, bool enable)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, enable, null);
        }
    }
}
